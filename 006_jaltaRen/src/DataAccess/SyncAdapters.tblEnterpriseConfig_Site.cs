/*
 * Builds a Sync Services `SyncAdapter` that synchronizes the `tblEnterpriseConfig_Site` table
 * through eight SQL Server text commands. Three commands apply incoming changes (insert, update,
 * delete). Two read the current row or its tombstone when a change cannot be applied. Three list
 * the rows inserted, updated or deleted within a window between two anchors. Change detection
 * compares the `CreatedOn`, `ModifiedOn` and `DeletedOn` datetimes with those anchors, and client
 * id columns keep a client's own changes from being sent back to it. Deletes leave tombstones in
 * `tblConfig_DeleteTracking`, which the conflict and incremental delete queries then read.
 */
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {
        public static global::Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblEnterpriseConfig_SiteAdapter()
        {
            // The adapter is only a container of commands plus a table name; it holds no
            // connection here, so the commands run on whatever connection the server sync provider
            // assigns.
            Microsoft.Synchronization.Data.Server.SyncAdapter sync_adapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
            // All eight commands are created before any of them is configured, because the
            // following lines set `CommandText` and add parameters directly through the adapter
            // properties; configuring a command that was never created would throw a
            // `NullReferenceException`.
            sync_adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            sync_adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            sync_adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            sync_adapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            sync_adapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            sync_adapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            sync_adapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            sync_adapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            // The sync framework matches this adapter to its sync table by this name. The same
            // text also appears as a literal in the tombstone queries below, so a rename has to
            // change every occurrence.
            sync_adapter.TableName = "tblEnterpriseConfig_Site";
            // `CreatedByClientId` is filled from `@sync_client_id` rather than from the incoming
            // row, so each inserted row records which client uploaded it, and the inserts query
            // below can skip that client later. `CreatedOn` and `ModifiedOn` come from the
            // incoming row as they are. The trailing `SET` reports 1 when the row was written.
            sync_adapter.InsertCommand.CommandText = @"INSERT INTO [tblEnterpriseConfig_Site] ([Pkey], [Name], [IsSmartAlgorithmsEnabled], [FKNodeToClockAgainst], [FKEnterprise], [FKTimeZone], [MailServer], [FKLanguage], [FKSmtpServer], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [EnableCCCChat], [FKCallbackSettings], [FKDefaultServer], [VWMDefaultDestination], [VWMDefaultDestinationType], [IsAgentGreetingEnabled], [SetReasonCodeInCollaboration], [VWMLicense], [DaysBeforeResolvingCasesWaitingForCustomerInput], [DaysBeforeClosingResolvedCases], [MaxDaysToSearchBackForReusableOpenCase]) VALUES (@Pkey, @Name, @IsSmartAlgorithmsEnabled, @FKNodeToClockAgainst, @FKEnterprise, @FKTimeZone, @MailServer, @FKLanguage, @FKSmtpServer, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @EnableCCCChat, @FKCallbackSettings, @FKDefaultServer, @VWMDefaultDestination, @VWMDefaultDestinationType, @IsAgentGreetingEnabled, @SetReasonCodeInCollaboration, @VWMLicense, @DaysBeforeResolvingCasesWaitingForCustomerInput, @DaysBeforeClosingResolvedCases, @MaxDaysToSearchBackForReusableOpenCase) SET @sync_row_count = @@rowcount;";
            // `CommandType.Text` sends the string as a batch, which lets the insert and the
            // `@@rowcount` capture run in one round trip.
            sync_adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // The four arguments are name, `SqlDbType`, size and source column; the size 16
            // matches the fixed width of a `uniqueidentifier`.
            sync_adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // A size of 50 caps the `nvarchar` value. A longer string from the row is cut to 50
            // characters by `SqlClient` rather than rejected, so lengths here should stay in step
            // with the column definition.
            sync_adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            sync_adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsSmartAlgorithmsEnabled", System.Data.SqlDbType.Bit, 1, "IsSmartAlgorithmsEnabled"));
            sync_adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNodeToClockAgainst", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNodeToClockAgainst"));
            sync_adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKEnterprise", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEnterprise"));
            sync_adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKTimeZone", System.Data.SqlDbType.Int, 4, "FKTimeZone"));
            sync_adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MailServer", System.Data.SqlDbType.NVarChar, 100, "MailServer"));
            sync_adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKLanguage", System.Data.SqlDbType.Int, 4, "FKLanguage"));
            sync_adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSmtpServer", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSmtpServer"));
            sync_adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            sync_adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            sync_adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            sync_adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // The insert has no `@CreatedByClientId` parameter because its SQL fills that column
            // from `@sync_client_id`. `ModifiedByClientId`, by contrast, is copied from the
            // incoming row.
            sync_adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            sync_adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EnableCCCChat", System.Data.SqlDbType.Bit, 1, "EnableCCCChat"));
            sync_adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCallbackSettings", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCallbackSettings"));
            sync_adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDefaultServer", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDefaultServer"));
            // This is the only string parameter typed `VarChar` rather than `NVarChar`, matching a
            // non-Unicode column; characters outside the database code page may not survive the
            // conversion.
            sync_adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VWMDefaultDestination", System.Data.SqlDbType.VarChar, 255, "VWMDefaultDestination"));
            sync_adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VWMDefaultDestinationType", System.Data.SqlDbType.Int, 4, "VWMDefaultDestinationType"));
            sync_adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsAgentGreetingEnabled", System.Data.SqlDbType.Bit, 1, "IsAgentGreetingEnabled"));
            sync_adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SetReasonCodeInCollaboration", System.Data.SqlDbType.Bit, 1, "SetReasonCodeInCollaboration"));
            sync_adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VWMLicense", System.Data.SqlDbType.Int, 4, "VWMLicense"));
            sync_adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DaysBeforeResolvingCasesWaitingForCustomerInput", System.Data.SqlDbType.Int, 4, "DaysBeforeResolvingCasesWaitingForCustomerInput"));
            sync_adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DaysBeforeClosingResolvedCases", System.Data.SqlDbType.Int, 4, "DaysBeforeClosingResolvedCases"));
            sync_adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaxDaysToSearchBackForReusableOpenCase", System.Data.SqlDbType.Int, 4, "MaxDaysToSearchBackForReusableOpenCase"));
            // No source column is given, so the value comes from the sync session rather than the
            // row. An id left unset would reach the server as `NULL`.
            sync_adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // The framework reads this output value after the command runs. A value of 0 tells it
            // that the row was not applied, and it then treats the change as a conflict.
            System.Data.SqlClient.SqlParameter parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter.Direction = System.Data.ParameterDirection.Output;
            sync_adapter.InsertCommand.Parameters.Add(parameter);
            // The `WHERE` clause is an optimistic concurrency check against the server row's
            // current `ModifiedOn`. For example, with a last received anchor of 10:00 and a server
            // row modified at 10:05, nothing is updated and the row count is 0, so a conflict is
            // raised; with `@sync_force_write` = 1 the check is skipped and the incoming values
            // win. `ModifiedOn` is then overwritten with the incoming row's value, and
            // `ModifiedByClientId` with the session client.
            sync_adapter.UpdateCommand.CommandText = @"UPDATE [tblEnterpriseConfig_Site] SET [Name] = @Name, [IsSmartAlgorithmsEnabled] = @IsSmartAlgorithmsEnabled, [FKNodeToClockAgainst] = @FKNodeToClockAgainst, [FKEnterprise] = @FKEnterprise, [FKTimeZone] = @FKTimeZone, [MailServer] = @MailServer, [FKLanguage] = @FKLanguage, [FKSmtpServer] = @FKSmtpServer, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [EnableCCCChat] = @EnableCCCChat, [FKCallbackSettings] = @FKCallbackSettings, [FKDefaultServer] = @FKDefaultServer, [VWMDefaultDestination] = @VWMDefaultDestination, [VWMDefaultDestinationType] = @VWMDefaultDestinationType, [IsAgentGreetingEnabled] = @IsAgentGreetingEnabled, [SetReasonCodeInCollaboration] = @SetReasonCodeInCollaboration, [VWMLicense] = @VWMLicense, [DaysBeforeResolvingCasesWaitingForCustomerInput] = @DaysBeforeResolvingCasesWaitingForCustomerInput, [DaysBeforeClosingResolvedCases] = @DaysBeforeClosingResolvedCases, [MaxDaysToSearchBackForReusableOpenCase] = @MaxDaysToSearchBackForReusableOpenCase WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            sync_adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            sync_adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            sync_adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            sync_adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsSmartAlgorithmsEnabled", System.Data.SqlDbType.Bit, 1, "IsSmartAlgorithmsEnabled"));
            sync_adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNodeToClockAgainst", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNodeToClockAgainst"));
            sync_adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKEnterprise", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEnterprise"));
            sync_adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKTimeZone", System.Data.SqlDbType.Int, 4, "FKTimeZone"));
            sync_adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MailServer", System.Data.SqlDbType.NVarChar, 100, "MailServer"));
            sync_adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKLanguage", System.Data.SqlDbType.Int, 4, "FKLanguage"));
            sync_adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSmtpServer", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSmtpServer"));
            sync_adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            sync_adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            sync_adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            sync_adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Unlike the insert, the update copies `CreatedByClientId` from the incoming row, so
            // the creator recorded on the server follows whatever the client sends.
            sync_adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            sync_adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EnableCCCChat", System.Data.SqlDbType.Bit, 1, "EnableCCCChat"));
            sync_adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCallbackSettings", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCallbackSettings"));
            sync_adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDefaultServer", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDefaultServer"));
            sync_adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VWMDefaultDestination", System.Data.SqlDbType.VarChar, 255, "VWMDefaultDestination"));
            sync_adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VWMDefaultDestinationType", System.Data.SqlDbType.Int, 4, "VWMDefaultDestinationType"));
            sync_adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsAgentGreetingEnabled", System.Data.SqlDbType.Bit, 1, "IsAgentGreetingEnabled"));
            sync_adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SetReasonCodeInCollaboration", System.Data.SqlDbType.Bit, 1, "SetReasonCodeInCollaboration"));
            sync_adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VWMLicense", System.Data.SqlDbType.Int, 4, "VWMLicense"));
            sync_adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DaysBeforeResolvingCasesWaitingForCustomerInput", System.Data.SqlDbType.Int, 4, "DaysBeforeResolvingCasesWaitingForCustomerInput"));
            sync_adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DaysBeforeClosingResolvedCases", System.Data.SqlDbType.Int, 4, "DaysBeforeClosingResolvedCases"));
            sync_adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaxDaysToSearchBackForReusableOpenCase", System.Data.SqlDbType.Int, 4, "MaxDaysToSearchBackForReusableOpenCase"));
            // This id is stored in `ModifiedByClientId`, which the updates query uses to keep this
            // edit from being returned to the same client.
            sync_adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // When this value is 1, the anchor comparison is bypassed. It is typed `Bit`, so any
            // non-zero value sent by the session counts as 1.
            sync_adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // This is the anchor the client last received. A `NULL` value makes `ModifiedOn <=
            // NULL` unknown, so only a forced write would succeed.
            sync_adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // Each command gets its own output parameter object, because a `SqlParameter` can
            // belong to only one parameter collection, and adding the same instance to a second
            // one throws `ArgumentException`.
            System.Data.SqlClient.SqlParameter parameter1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter1.Direction = System.Data.ParameterDirection.Output;
            sync_adapter.UpdateCommand.Parameters.Add(parameter1);
            // The delete only removes the row when forced or when the local row has not changed
            // since the last received anchor; otherwise @sync_row_count is 0, which the framework
            // treats as a conflict. The tombstone in tblConfig_DeleteTracking is written only if a
            // row was removed, and an existing tombstone for the same key is reused with its
            // DeletedByClientId and DeletedOn rewritten, keeping at most one tracking row per key.
            sync_adapter.DeleteCommand.CommandText = @"DELETE FROM [tblEnterpriseConfig_Site] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblEnterpriseConfig_Site') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblEnterpriseConfig_Site', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblEnterpriseConfig_Site') AND ([DeletedRecordId1] = @Pkey) END END";
            sync_adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // Only the key is bound from the row, because the delete needs nothing else to find
            // the row and write the tombstone.
            sync_adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            sync_adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // This plays the same role as in the update: when forced, the row is deleted even if
            // it changed on the server after the client's last anchor.
            sync_adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            sync_adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter parameter2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter2.Direction = System.Data.ParameterDirection.Output;
            sync_adapter.DeleteCommand.Parameters.Add(parameter2);
            // This query runs by key when an incoming change targets a row that is not in the
            // table. It returns the tombstone's id and `DeletedOn`, so the conflict can be
            // reported as a client-update against server-delete. No rows are returned if the row
            // was never tracked as deleted.
            sync_adapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblEnterpriseConfig_Site') AND ([DeletedRecordId1] = @Pkey)";
            sync_adapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            // The key comes from the conflicting incoming row, through the same `Pkey` source
            // column that the apply commands use.
            sync_adapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // This query runs by key after an update or delete affected 0 rows. It returns the
            // full server row so the framework can show both versions in the conflict. Its column
            // list matches the incremental queries, keeping the schema the same across them.
            sync_adapter.SelectConflictUpdatedRowsCommand.CommandText = @"SELECT [Pkey], [Name], [IsSmartAlgorithmsEnabled], [FKNodeToClockAgainst], [FKEnterprise], [FKTimeZone], [MailServer], [FKLanguage], [FKSmtpServer], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [EnableCCCChat], [FKCallbackSettings], [FKDefaultServer], [VWMDefaultDestination], [VWMDefaultDestinationType], [IsAgentGreetingEnabled], [SetReasonCodeInCollaboration], [VWMLicense], [DaysBeforeResolvingCasesWaitingForCustomerInput], [DaysBeforeClosingResolvedCases], [MaxDaysToSearchBackForReusableOpenCase] FROM tblEnterpriseConfig_Site WHERE ([Pkey] = @Pkey)";
            sync_adapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            sync_adapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The window is open at the last anchor and closed at the new one. With a last anchor
            // of 10:00 and a new anchor of 10:30, a row created at exactly 10:00 is skipped,
            // because the previous window (ending 10:00 inclusive) already sent it, while a row
            // created at 10:30 is included. Rows created by the requesting client are skipped, and
            // the `IS NULL` branch keeps rows with no creator, since a comparison with `NULL` is
            // never true.
            sync_adapter.SelectIncrementalInsertsCommand.CommandText = @"SELECT [Pkey], [Name], [IsSmartAlgorithmsEnabled], [FKNodeToClockAgainst], [FKEnterprise], [FKTimeZone], [MailServer], [FKLanguage], [FKSmtpServer], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [EnableCCCChat], [FKCallbackSettings], [FKDefaultServer], [VWMDefaultDestination], [VWMDefaultDestinationType], [IsAgentGreetingEnabled], [SetReasonCodeInCollaboration], [VWMLicense], [DaysBeforeResolvingCasesWaitingForCustomerInput], [DaysBeforeClosingResolvedCases], [MaxDaysToSearchBackForReusableOpenCase] FROM tblEnterpriseConfig_Site WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            sync_adapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            // This is the requesting client's id, used here only to exclude that client's own
            // uploads.
            sync_adapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // On a first exchange the framework supplies an anchor from before any data, so the
            // whole table is returned as inserts. This assumes every row has a non-null
            // `CreatedOn`; a row whose `CreatedOn` is `NULL` fails the range test and is never
            // sent as an insert.
            sync_adapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // The new anchor bounds the window from above, so rows written while the exchange runs
            // fall into the next window instead of being read half-way.
            sync_adapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // @sync_initialized = 1 makes the query return nothing on a first exchange, so
            // tombstones are not sent to a side that has just received the full table.
            // DeletedByClientId has a NULL branch, so a tombstone with a NULL client id is also
            // returned.
            sync_adapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblEnterpriseConfig_Site') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            sync_adapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            // A tombstone written by the requesting client's own delete is not sent back to it.
            sync_adapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // This is the flag that the existing comment above the query relies on. A client that
            // has not yet been initialized gets 0 here, so no tombstones are sent to it.
            sync_adapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            // The same half-open window as the inserts query, applied to `DeletedOn`. Reusing a
            // tombstone rewrites `DeletedOn`, which moves a repeated delete into the current
            // window.
            sync_adapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            sync_adapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // The CreatedOn <= last anchor test keeps rows created inside the window out of this
            // result; they are already returned by the inserts query, so a row created and then
            // edited in the same window is sent once, as an insert.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            sync_adapter.SelectIncrementalUpdatesCommand.CommandText = @"SELECT [Pkey], [Name], [IsSmartAlgorithmsEnabled], [FKNodeToClockAgainst], [FKEnterprise], [FKTimeZone], [MailServer], [FKLanguage], [FKSmtpServer], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [EnableCCCChat], [FKCallbackSettings], [FKDefaultServer], [VWMDefaultDestination], [VWMDefaultDestinationType], [IsAgentGreetingEnabled], [SetReasonCodeInCollaboration], [VWMLicense], [DaysBeforeResolvingCasesWaitingForCustomerInput], [DaysBeforeClosingResolvedCases], [MaxDaysToSearchBackForReusableOpenCase] FROM tblEnterpriseConfig_Site WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            sync_adapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            // The creator test in the `WHERE` clause compares against this value, and so does the
            // final filter. That final filter also drops rows whose last edit came from this same
            // client.
            sync_adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // A row modified exactly at the last anchor is skipped, matching the insert window, so
            // no edit is sent twice across two adjacent windows.
            sync_adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // The upper bound limits the `ModifiedOn` range the same way the inserts query limits
            // `CreatedOn`.
            sync_adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // The adapter is returned unattached. The caller adds it to the server provider's
            // adapter collection, where the framework fills the session parameters on each
            // exchange.
            return sync_adapter;
        }
    }
}
