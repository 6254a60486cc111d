/*
 * Builds the server-side Sync Framework adapter for one configuration table, turning client
 * changes into SQL and picking out server changes to send back to clients. One static factory
 * creates a SyncAdapter, attaches eight text commands to it and returns it. Three apply commands
 * write incoming rows and report their effect through the @sync_row_count output parameter. Two
 * conflict commands reread the current row, or its tombstone, by key. Three incremental commands
 * return inserts, updates and deletes made after @sync_last_received_anchor and up to
 * @sync_new_received_anchor, leaving out changes from the requesting client. Deletes are stored in
 * the shared tblConfig_DeleteTracking table, keyed by table name and record id, and the
 * delete-related selects read those rows back.
 */
namespace jaltaRen.DataAccess {
    #pragma warning disable 1591

    public partial class SyncAdapters {
        
        #region tblConfig_Attributes_Exchange_Queue
        
        /// <summary>
        /// Gets the associated Synchronization adapter.
        /// </summary>
        /// <returns>Synchronization adapter for this table.</returns>
        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_Attributes_Exchange_QueueAdapter() {
            // Each call builds a fresh adapter with fresh commands and caches nothing, so changing
            // one returned adapter never affects an adapter from another call.
            Microsoft.Synchronization.Data.Server.SyncAdapter _tblConfig_Attributes_Exchange_QueueSyncAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
            // All eight commands are created before any CommandText or Parameters are set, because
            // the statements that follow read these properties and would throw on a command that
            // was never assigned.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // The two conflict commands take only the key. They are run when an apply command
            // reports that it changed zero rows, to show what the server now holds for that key.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            // The three incremental commands run in the other direction: they select server
            // changes to send to a client, bounded by the anchor pair the session supplies.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            // The same table name is written as a literal in the delete, conflict-delete and
            // incremental-delete SQL. Renaming the table means changing every copy together, or
            // tombstones written by the delete will not be found by the two selects that read
            // them.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.TableName = "tblConfig_Attributes_Exchange_Queue";
            // CreatedByClientId is not taken from the change row here; it is filled from
            // @sync_client_id, so the server records the sending client as creator, and the
            // incremental-insert query then keeps that row from being sent back to the same
            // client. Every other column, including CreatedOn, ModifiedOn and ModifiedByClientId,
            // is copied from the incoming row as is. Unlike update and delete there is no anchor
            // test, so every incoming row is attempted.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_Attributes_Exchange_Queue] ([Pkey], [PublicMailAddress], [PublicFolderName], [BackOfficeURL], [InterflowTime], [RequeueTime], [HoldRequeueTimeOut], [NonAvailableRequeueTime], [IsInterflowExternal], [ExternalInterflowPoint], [ResponseEnabled], [FKInterflowQueue], [FKQueue], [DeviceIsOk], [DeviceLastTested], [MaxRouteToAgent], [ModemCOMPort], [ModemPhoneNumber], [IsSMSQueue], [SMSFinderServer], [SMSUsername], [SMSPassword], [SMSRemotePort], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsEmailSignEnabled], [EmailSignFilePath], [RequeueOnLogout], [AllowPickFromAddress], [UseMailServerFromAddressWhenQueueAddressIsNotDefined]) VALUES (@Pkey, @PublicMailAddress, @PublicFolderName, @BackOfficeURL, @InterflowTime, @RequeueTime, @HoldRequeueTimeOut, @NonAvailableRequeueTime, @IsInterflowExternal, @ExternalInterflowPoint, @ResponseEnabled, @FKInterflowQueue, @FKQueue, @DeviceIsOk, @DeviceLastTested, @MaxRouteToAgent, @ModemCOMPort, @ModemPhoneNumber, @IsSMSQueue, @SMSFinderServer, @SMSUsername, @SMSPassword, @SMSRemotePort, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @IsEmailSignEnabled, @EmailSignFilePath, @RequeueOnLogout, @AllowPickFromAddress, @UseMailServerFromAddressWhenQueueAddressIsNotDefined) SET @sync_row_count = @@rowcount;";
            // Each batch ends with SET @sync_row_count = @@rowcount. This only works while the
            // statements run as one text batch, so that @@rowcount still refers to the statement
            // just before the SET.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // Every column parameter uses the name, type, size and source-column overload, so its
            // value is read from the change row column of that name. Renaming a column means
            // changing the SQL text, the parameter name and the source column together.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // For NVarChar the size counts characters and for VarChar it counts bytes, so 255 here
            // means 255 Unicode characters.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PublicMailAddress", System.Data.SqlDbType.NVarChar, 255, "PublicMailAddress"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PublicFolderName", System.Data.SqlDbType.NVarChar, 50, "PublicFolderName"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@BackOfficeURL", System.Data.SqlDbType.NVarChar, 255, "BackOfficeURL"));
            // For fixed-length types such as Int, Bit, DateTime and UniqueIdentifier, the size
            // passed has no effect on the value that is sent.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@InterflowTime", System.Data.SqlDbType.Int, 4, "InterflowTime"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RequeueTime", System.Data.SqlDbType.Int, 4, "RequeueTime"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HoldRequeueTimeOut", System.Data.SqlDbType.Int, 4, "HoldRequeueTimeOut"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NonAvailableRequeueTime", System.Data.SqlDbType.Int, 4, "NonAvailableRequeueTime"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsInterflowExternal", System.Data.SqlDbType.Bit, 1, "IsInterflowExternal"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExternalInterflowPoint", System.Data.SqlDbType.NVarChar, 255, "ExternalInterflowPoint"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ResponseEnabled", System.Data.SqlDbType.Bit, 1, "ResponseEnabled"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKInterflowQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKInterflowQueue"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DeviceIsOk", System.Data.SqlDbType.Bit, 1, "DeviceIsOk"));
            // DeviceLastTested and the audit columns use SqlDbType.DateTime, whose range starts in
            // 1753. A .NET DateTime earlier than that, such as DateTime.MinValue, makes the
            // command fail when it runs.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DeviceLastTested", System.Data.SqlDbType.DateTime, 8, "DeviceLastTested"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaxRouteToAgent", System.Data.SqlDbType.Int, 4, "MaxRouteToAgent"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModemCOMPort", System.Data.SqlDbType.VarChar, 10, "ModemCOMPort"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModemPhoneNumber", System.Data.SqlDbType.VarChar, 30, "ModemPhoneNumber"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsSMSQueue", System.Data.SqlDbType.Bit, 1, "IsSMSQueue"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMSFinderServer", System.Data.SqlDbType.VarChar, 30, "SMSFinderServer"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMSUsername", System.Data.SqlDbType.VarChar, 20, "SMSUsername"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMSPassword", System.Data.SqlDbType.VarChar, 20, "SMSPassword"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMSRemotePort", System.Data.SqlDbType.VarChar, 20, "SMSRemotePort"));
            // CreatedOn comes from the client row. The incremental-insert query compares this
            // value with the anchors, so the timestamp the client supplied, not the time the row
            // reached the server, decides which window later hands the row to other clients.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            // ModifiedOn is copied the same way. It is the column the update and delete commands
            // compare with @sync_last_received_anchor, and the one the incremental-update query
            // windows on.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Only the insert binds ModifiedByClientId from the row. The update ignores the row's
            // value and writes @sync_client_id into that column instead.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsEmailSignEnabled", System.Data.SqlDbType.Bit, 1, "IsEmailSignEnabled"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmailSignFilePath", System.Data.SqlDbType.NVarChar, 500, "EmailSignFilePath"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RequeueOnLogout", System.Data.SqlDbType.Bit, 1, "RequeueOnLogout"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AllowPickFromAddress", System.Data.SqlDbType.Bit, 1, "AllowPickFromAddress"));
            // The parameter list does not follow the column order of the INSERT text. SqlClient
            // binds parameters by name, so order in the collection does not matter, but each name
            // in the SQL must have exactly one matching parameter.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UseMailServerFromAddressWhenQueueAddressIsNotDefined", System.Data.SqlDbType.Bit, 1, "UseMailServerFromAddressWhenQueueAddressIsNotDefined"));
            // @sync_client_id has no source column because it does not come from the row. It is a
            // session value identifying the client whose changes are being applied, and in the
            // insert it fills CreatedByClientId.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // @sync_row_count is made an output parameter so the value set by the batch's final
            // SET can be read after execution. For the insert, 1 means the row was written.
            System.Data.SqlClient.SqlParameter tblConfig_Attributes_Exchange_QueueInsertRowCountParam = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_Attributes_Exchange_QueueInsertRowCountParam.Direction = System.Data.ParameterDirection.Output;
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.InsertCommand.Parameters.Add(tblConfig_Attributes_Exchange_QueueInsertRowCountParam);
            // The WHERE clause uses the same anchor rule as the delete. For example, with
            // @sync_last_received_anchor at 10:00, a server row with ModifiedOn 09:50 is updated
            // and the count is 1, while a row modified at 10:03 is left alone and the count is 0,
            // unless @sync_force_write is 1. ModifiedByClientId is set to the sending client so
            // the incremental-update query will not echo the edit back. Pkey is never in the SET
            // list, so an update cannot change a row's key.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_Attributes_Exchange_Queue] SET [PublicMailAddress] = @PublicMailAddress, [PublicFolderName] = @PublicFolderName, [BackOfficeURL] = @BackOfficeURL, [InterflowTime] = @InterflowTime, [RequeueTime] = @RequeueTime, [HoldRequeueTimeOut] = @HoldRequeueTimeOut, [NonAvailableRequeueTime] = @NonAvailableRequeueTime, [IsInterflowExternal] = @IsInterflowExternal, [ExternalInterflowPoint] = @ExternalInterflowPoint, [ResponseEnabled] = @ResponseEnabled, [FKInterflowQueue] = @FKInterflowQueue, [FKQueue] = @FKQueue, [DeviceIsOk] = @DeviceIsOk, [DeviceLastTested] = @DeviceLastTested, [MaxRouteToAgent] = @MaxRouteToAgent, [ModemCOMPort] = @ModemCOMPort, [ModemPhoneNumber] = @ModemPhoneNumber, [IsSMSQueue] = @IsSMSQueue, [SMSFinderServer] = @SMSFinderServer, [SMSUsername] = @SMSUsername, [SMSPassword] = @SMSPassword, [SMSRemotePort] = @SMSRemotePort, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [IsEmailSignEnabled] = @IsEmailSignEnabled, [EmailSignFilePath] = @EmailSignFilePath, [RequeueOnLogout] = @RequeueOnLogout, [AllowPickFromAddress] = @AllowPickFromAddress, [UseMailServerFromAddressWhenQueueAddressIsNotDefined] = @UseMailServerFromAddressWhenQueueAddressIsNotDefined WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor))" +
                " SET @sync_row_count = @@rowcount";
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            // @Pkey is used only in the WHERE clause. A change row whose key is absent on the
            // server updates nothing and yields a count of 0.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PublicMailAddress", System.Data.SqlDbType.NVarChar, 255, "PublicMailAddress"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PublicFolderName", System.Data.SqlDbType.NVarChar, 50, "PublicFolderName"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@BackOfficeURL", System.Data.SqlDbType.NVarChar, 255, "BackOfficeURL"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@InterflowTime", System.Data.SqlDbType.Int, 4, "InterflowTime"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RequeueTime", System.Data.SqlDbType.Int, 4, "RequeueTime"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HoldRequeueTimeOut", System.Data.SqlDbType.Int, 4, "HoldRequeueTimeOut"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NonAvailableRequeueTime", System.Data.SqlDbType.Int, 4, "NonAvailableRequeueTime"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsInterflowExternal", System.Data.SqlDbType.Bit, 1, "IsInterflowExternal"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExternalInterflowPoint", System.Data.SqlDbType.NVarChar, 255, "ExternalInterflowPoint"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ResponseEnabled", System.Data.SqlDbType.Bit, 1, "ResponseEnabled"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKInterflowQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKInterflowQueue"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DeviceIsOk", System.Data.SqlDbType.Bit, 1, "DeviceIsOk"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DeviceLastTested", System.Data.SqlDbType.DateTime, 8, "DeviceLastTested"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaxRouteToAgent", System.Data.SqlDbType.Int, 4, "MaxRouteToAgent"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModemCOMPort", System.Data.SqlDbType.VarChar, 10, "ModemCOMPort"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModemPhoneNumber", System.Data.SqlDbType.VarChar, 30, "ModemPhoneNumber"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsSMSQueue", System.Data.SqlDbType.Bit, 1, "IsSMSQueue"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMSFinderServer", System.Data.SqlDbType.VarChar, 30, "SMSFinderServer"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMSUsername", System.Data.SqlDbType.VarChar, 20, "SMSUsername"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMSPassword", System.Data.SqlDbType.VarChar, 20, "SMSPassword"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMSRemotePort", System.Data.SqlDbType.VarChar, 20, "SMSRemotePort"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // CreatedByClientId is bound from the row only in the update, so the creator recorded
            // by the insert is kept only if the incoming row still carries it. A NULL here clears
            // it, and the row then matches the NULL branches of the incremental queries for every
            // client.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsEmailSignEnabled", System.Data.SqlDbType.Bit, 1, "IsEmailSignEnabled"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmailSignFilePath", System.Data.SqlDbType.NVarChar, 500, "EmailSignFilePath"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RequeueOnLogout", System.Data.SqlDbType.Bit, 1, "RequeueOnLogout"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AllowPickFromAddress", System.Data.SqlDbType.Bit, 1, "AllowPickFromAddress"));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UseMailServerFromAddressWhenQueueAddressIsNotDefined", System.Data.SqlDbType.Bit, 1, "UseMailServerFromAddressWhenQueueAddressIsNotDefined"));
            // In the update, @sync_client_id only fills ModifiedByClientId. It takes no part in
            // the WHERE clause, so it never limits which rows match.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // When @sync_force_write is 1, the anchor comparison is skipped and the row is written
            // whatever its ModifiedOn. When it is 0 or NULL, the outcome rests on the anchor test
            // alone.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // If @sync_last_received_anchor is NULL, ModifiedOn <= NULL is never true, so only a
            // forced write changes the row.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // Each command gets its own output parameter object, because a SqlParameter can belong
            // to only one parameter collection at a time.
            System.Data.SqlClient.SqlParameter tblConfig_Attributes_Exchange_QueueUpdateRowCountParam = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_Attributes_Exchange_QueueUpdateRowCountParam.Direction = System.Data.ParameterDirection.Output;
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.UpdateCommand.Parameters.Add(tblConfig_Attributes_Exchange_QueueUpdateRowCountParam);
            // The delete only succeeds when the server row has not changed since the client's last
            // received anchor, unless @sync_force_write is 1. A row count of 0 is read by Sync
            // Framework as a conflict. Only one tracking row exists per table and key: an existing
            // tombstone is re-pointed at the deleting client, with a new DeletedOn, instead of a
            // second one being inserted. That keeps the conflict and incremental-delete lookups
            // down to a single match per key. The tracking step follows the delete and is written
            // only if @sync_row_count shows a row was removed.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Attributes_Exchange_Queue] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConf" +
                "ig_Attributes_Exchange_Queue') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_Attributes_Exchange_Queue', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId" +
                "] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_Attributes_Exchange_Queue') AND ([DeletedRecordId1] = @Pkey) END END";
            // The delete batch has several statements, but @sync_row_count is captured right after
            // the DELETE, so the tracking INSERT or UPDATE that follows does not change the value
            // reported.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // Only the key is bound from the row. The statement matches by Pkey and the anchor
            // alone, so no other column values are needed.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The delete stores @sync_client_id as DeletedByClientId in the tombstone. The
            // incremental-delete query uses that value to avoid sending a client its own deletes.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // The anchor here has the same role as in the update. A row the server changed after
            // the client's last download is not deleted, the count is 0, and no tombstone is
            // written.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter tblConfig_Attributes_Exchange_QueueDeleteRowCountParam = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_Attributes_Exchange_QueueDeleteRowCountParam.Direction = System.Data.ParameterDirection.Output;
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.DeleteCommand.Parameters.Add(tblConfig_Attributes_Exchange_QueueDeleteRowCountParam);
            // When applying a client change hits no rows, this query shows whether the server row
            // is gone because of a tracked delete. An empty result means no tombstone exists for
            // the key. DeletedOn is never given explicitly: the tracking insert leaves it to the
            // column default, and a repeat delete resets it with DEFAULT.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = \'tblConfig_Attributes_Exchange_Queue\') AND ([DeletedRecordId1] = @Pkey)";
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Rereads the current server row with every column, so a conflict can be weighed
            // against the server's values. It returns nothing if the row has since been deleted.
            // The column list must stay the same as in the two incremental row queries.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [PublicMailAddress], [PublicFolderName], [BackOfficeURL], [InterflowTime], [RequeueTime], [HoldRequeueTimeOut], [NonAvailableRequeueTime], [IsInterflowExternal], [ExternalInterflowPoint], [ResponseEnabled], [FKInterflowQueue], [FKQueue], [DeviceIsOk], [Device" +
                "LastTested], [MaxRouteToAgent], [ModemCOMPort], [ModemPhoneNumber], [IsSMSQueue], [SMSFinderServer], [SMSUsername], [SMSPassword], [SMSRemotePort], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsEmailSignEnabled]," +
                " [EmailSignFilePath], [RequeueOnLogout], [AllowPickFromAddress], [UseMailServerFromAddressWhenQueueAddressIsNotDefined] FROM tblConfig_Attributes_Exchange_Queue WHERE ([Pkey] = @Pkey)";
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Inserts are chosen by CreatedOn in the half-open window after the last anchor up to
            // the new one. With anchors 10:00 and 10:05, a row created at exactly 10:00 was sent
            // in the previous pass and is excluded, a row created at 10:05 is included, and one
            // created at 10:05:01 waits for the next pass. Rows with no recorded creator go to
            // every client.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [PublicMailAddress], [PublicFolderName], [BackOfficeURL], [InterflowTime], [RequeueTime], [HoldRequeueTimeOut], [NonAvailableRequeueTime], [IsInterflowExternal], [ExternalInterflowPoint], [ResponseEnabled], [FKInterflowQueue], [FKQueue], [DeviceIsOk], [Device" +
                "LastTested], [MaxRouteToAgent], [ModemCOMPort], [ModemPhoneNumber], [IsSMSQueue], [SMSFinderServer], [SMSUsername], [SMSPassword], [SMSRemotePort], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsEmailSignEnabled]," +
                " [EmailSignFilePath], [RequeueOnLogout], [AllowPickFromAddress], [UseMailServerFromAddressWhenQueueAddressIsNotDefined] FROM tblConfig_Attributes_Exchange_Queue WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            // None of these three parameters has a source column. All are session values filled in
            // at run time for the client being synchronized.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // If both anchors are equal the window is empty, and no inserts are returned.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Deletes are returned only when @sync_initialized is 1, so a client's first sync
            // receives no deletes and relies on the full row set instead. Tombstones written by
            // the requesting client are excluded. Like the insert and update queries there is a
            // NULL branch, so a tracking row with a NULL DeletedByClientId also matches. Pkey is
            // aliased from DeletedRecordId1 so the result lines up with the table's key column.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = \'tblConfig_Attributes_Exchange_Queue\') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // If @sync_initialized is 0 or NULL, the comparison @sync_initialized = 1 is not true,
            // the whole AND fails, and the query returns no rows at all.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            // A tombstone that is re-pointed by a later delete gets a new DeletedOn, so it moves
            // into a later window and is sent again in that pass.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Rows created inside the window are left out by requiring CreatedOn <=
            // @sync_last_received_anchor, so a row is never sent both as an insert and as an
            // update in one pass. For example, with anchors 10:00 and 10:05, a row created at
            // 09:00 and modified at 10:03 is sent here, but a row created at 10:02 and modified at
            // 10:04 is sent only by the insert query. Rows last modified by the requesting client
            // are skipped so its own edits are not echoed back. A NULL ModifiedByClientId is
            // matched explicitly because "<>" against NULL is unknown and would drop the row.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [PublicMailAddress], [PublicFolderName], [BackOfficeURL], [InterflowTime], [RequeueTime], [HoldRequeueTimeOut], [NonAvailableRequeueTime], [IsInterflowExternal], [ExternalInterflowPoint], [ResponseEnabled], [FKInterflowQueue], [FKQueue], [DeviceIsOk], [Device" +
                "LastTested], [MaxRouteToAgent], [ModemCOMPort], [ModemPhoneNumber], [IsSMSQueue], [SMSFinderServer], [SMSUsername], [SMSPassword], [SMSRemotePort], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsEmailSignEnabled]," +
                " [EmailSignFilePath], [RequeueOnLogout], [AllowPickFromAddress], [UseMailServerFromAddressWhenQueueAddressIsNotDefined] FROM tblConfig_Attributes_Exchange_Queue WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            // @sync_client_id appears three times in the update query. The single parameter serves
            // all three references, because SqlClient substitutes by name.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // The last anchor serves two roles in this query: it is the lower bound for ModifiedOn
            // and the cutoff that decides whether CreatedOn counts as an older row.
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            _tblConfig_Attributes_Exchange_QueueSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // The returned adapter holds commands whose parameters are declared but carry no
            // values. Values are bound from the change rows and from the session when each command
            // runs.
            return _tblConfig_Attributes_Exchange_QueueSyncAdapter;
        }
        #endregion
    }

    #pragma warning restore 1591
}
