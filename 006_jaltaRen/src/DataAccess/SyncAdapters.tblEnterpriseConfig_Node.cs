/*
 * Builds the server-side synchronization adapter for tblEnterpriseConfig_Node, a set of SQL
 * commands that the Sync Services for ADO.NET framework runs against that table. Three incremental
 * SELECTs collect rows a client has not yet received, bounded by a last and a new received anchor,
 * and skip changes the requesting client made itself. The INSERT, UPDATE and DELETE apply a
 * client's changes and report affected rows through @sync_row_count. The UPDATE and DELETE skip
 * rows changed on the server after the last anchor unless force write is set. Deletes are recorded
 * in tblConfig_DeleteTracking, keyed by table name and key.
 */
using System;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;
using System.Data;

namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {
        public static SyncAdapter Get_tblEnterpriseConfig_NodeAdapter()
        {
            // The adapter holds the eight commands and the table name, and it is returned at the
            // end.
            SyncAdapter sa = new SyncAdapter();
            // ----------------------------------------------------
            // INSERT Command
            // ----------------------------------------------------
            SqlCommand insertCommand1 = new SqlCommand();
            // ----------------------------------------------------
            // UPDATE Command
            // ----------------------------------------------------
            SqlCommand updateCommand1 = new SqlCommand();
            // ----------------------------------------------------
            // DELETE Command
            // ----------------------------------------------------
            SqlCommand deleteCommand1 = new SqlCommand();
            // ----------------------------------------------------
            // SELECT* Command
            // ----------------------------------------------------
            SqlCommand selectConflictDeletedRowsCommand1 = new SqlCommand();
            // ----------------------------------------------------
            // SELECT* Command
            // ----------------------------------------------------
            SqlCommand selectConflictUpdatedRowsCommand1 = new SqlCommand();
            // ----------------------------------------------------
            // SELECT* Command
            // ----------------------------------------------------
            SqlCommand selectIncrementalInsertsCommand1 = new SqlCommand();
            // ----------------------------------------------------
            // SELECT* Command
            // ----------------------------------------------------
            SqlCommand selectIncrementalDeletesCommand1 = new SqlCommand();
            // ----------------------------------------------------
            // SELECT* Command
            // ----------------------------------------------------
            SqlCommand selectIncrementalUpdatesCommand1 = new SqlCommand();
            // The commands are attached while still empty and configured further down. This works
            // because the adapter keeps references to these same SqlCommand objects, so the text
            // and parameters set later are what it runs. Assigning a new SqlCommand to one of
            // these variables after this point would leave the adapter holding the old, empty one.
            sa.InsertCommand = insertCommand1;
            sa.UpdateCommand = updateCommand1;
            sa.DeleteCommand = deleteCommand1;
            sa.SelectConflictDeletedRowsCommand = selectConflictDeletedRowsCommand1;
            sa.SelectConflictUpdatedRowsCommand = selectConflictUpdatedRowsCommand1;
            sa.SelectIncrementalInsertsCommand = selectIncrementalInsertsCommand1;
            sa.SelectIncrementalDeletesCommand = selectIncrementalDeletesCommand1;
            sa.SelectIncrementalUpdatesCommand = selectIncrementalUpdatesCommand1;
            // The table name ties this adapter to the synchronized table of the same name. The
            // same name also appears as a string literal in the delete, deleted-rows conflict and
            // incremental-deletes SQL, where it picks out this table's entries in the shared
            // tracking table. A rename has to change all four places.
            sa.TableName = "tblEnterpriseConfig_Node";
            // Writes a client's new row with each column taken from that row, except
            // CreatedByClientId. That column gets @sync_client_id, the id of the client sending
            // the change, and this stamp lets the incremental inserts query skip the row when the
            // same client next asks for changes. Unlike the update and delete, there is no
            // existence or anchor check here. @sync_row_count is set from @@rowcount so the
            // framework learns how many rows the statement wrote.
            insertCommand1.CommandText = @"INSERT INTO [tblEnterpriseConfig_Node] ([Pkey], [NodeID], [Name], [LastModified], [IPAddress], [IPPort], [FKAuditHoldingCallsAfterXXSecs], [FKAuditPrimeLineCallsAfterXXSecs], [FKAuditSecondaryLineCallsAfterXXSecs], [IgnoreAllAgentSecondaryLines], [FKNodeType], [FKSite], [FKComputerName], [DateAssigned], [CallCosting_DefaultCarrierPlanID], [BindToThisIPOnly], [FKClusterName], [FKFailOver], [MediaServerController], [UserName], [Password], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [DefaultCOR], [PrefixDigits], [PostfixDigits], [FkCountry], [FkAreaCode], [MinimumDigits], [MaximumDigits], [IsLicensedForVoice], [IsLicensedForCallAccounting], [CallRecorderType], [AgentRingingStateTime], [OutboundDialingPrefix], [CallRecorderConnectionInfo], [SilentMonitor], [IsHistorical], [CreatedByClientId], [ModifiedByClientId], [MisyncSkipSync], [MisyncLastSyncTime], [EnabledForAlarms], [AllowAgentPreview], [ReplyTemplateLocation], [DataAlarmTimeOutMinutes], [FKSchedule], [IsTraceReportingEnabled], [Is24HourEnabled], [MkbDndStartOnlyAfterCallIsOver], [DoCreditNonAnsOutboundCalls], [RingtoneAudioFile], [FKInboundRoutingWorkflow], [FKOutboundRoutingWorkflow], [SubnetMask], [FKAgentGreetingWorkflow], [MediaState], [FKMusicOnHoldPlaylist], [FKResponseRoutingWorkflow], [CloudlinkEnabled], [EnableManualSummary], [EnableMaintenanceSummary]) VALUES (@Pkey, @NodeID, @Name, @LastModified, @IPAddress, @IPPort, @FKAuditHoldingCallsAfterXXSecs, @FKAuditPrimeLineCallsAfterXXSecs, @FKAuditSecondaryLineCallsAfterXXSecs, @IgnoreAllAgentSecondaryLines, @FKNodeType, @FKSite, @FKComputerName, @DateAssigned, @CallCosting_DefaultCarrierPlanID, @BindToThisIPOnly, @FKClusterName, @FKFailOver, @MediaServerController, @UserName, @Password, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @DefaultCOR, @PrefixDigits, @PostfixDigits, @FkCountry, @FkAreaCode, @MinimumDigits, @MaximumDigits, @IsLicensedForVoice, @IsLicensedForCallAccounting, @CallRecorderType, @AgentRingingStateTime, @OutboundDialingPrefix, @CallRecorderConnectionInfo, @SilentMonitor, @IsHistorical, @sync_client_id, @ModifiedByClientId, @MisyncSkipSync, @MisyncLastSyncTime, @EnabledForAlarms, @AllowAgentPreview, @ReplyTemplateLocation, @DataAlarmTimeOutMinutes, @FKSchedule, @IsTraceReportingEnabled, @Is24HourEnabled, @MkbDndStartOnlyAfterCallIsOver, @DoCreditNonAnsOutboundCalls, @RingtoneAudioFile, @FKInboundRoutingWorkflow, @FKOutboundRoutingWorkflow, @SubnetMask, @FKAgentGreetingWorkflow, @MediaState, @FKMusicOnHoldPlaylist, @FKResponseRoutingWorkflow, @CloudlinkEnabled, @EnableManualSummary, @EnableMaintenanceSummary) SET @sync_row_count = @@rowcount;";
            // Text sends the SQL as one batch, so the INSERT and the SET after it run together,
            // and @@rowcount still refers to the INSERT when it is read.
            insertCommand1.CommandType = CommandType.Text;
            // SqlClient binds these by parameter name, so the order of the Add calls need not
            // follow the column order in the SQL text. Each @name in the text still needs a
            // parameter of that name, or the server rejects the batch for an undeclared variable.
            // The fourth argument is the source column whose value is taken from the row being
            // applied.
            insertCommand1.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            insertCommand1.Parameters.Add(new SqlParameter("@NodeID", SqlDbType.Int, 4, "NodeID"));
            // The size is the column's declared length. For NVarChar it counts characters and caps
            // how much text is sent, for example 50 for Name. For int, bit, datetime and
            // uniqueidentifier it matches their fixed storage width of 4, 1, 8 and 16 bytes.
            insertCommand1.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            insertCommand1.Parameters.Add(new SqlParameter("@LastModified", SqlDbType.DateTime, 8, "LastModified"));
            // IPAddress, PrefixDigits, PostfixDigits and SubnetMask are declared VarChar, so their
            // Size counts bytes of non-Unicode text. The other text columns use NVarChar, where
            // Size counts characters.
            insertCommand1.Parameters.Add(new SqlParameter("@IPAddress", SqlDbType.VarChar, 1024, "IPAddress"));
            insertCommand1.Parameters.Add(new SqlParameter("@IPPort", SqlDbType.Int, 4, "IPPort"));
            insertCommand1.Parameters.Add(new SqlParameter("@FKAuditHoldingCallsAfterXXSecs", SqlDbType.Int, 4, "FKAuditHoldingCallsAfterXXSecs"));
            insertCommand1.Parameters.Add(new SqlParameter("@FKAuditPrimeLineCallsAfterXXSecs", SqlDbType.Int, 4, "FKAuditPrimeLineCallsAfterXXSecs"));
            insertCommand1.Parameters.Add(new SqlParameter("@FKAuditSecondaryLineCallsAfterXXSecs", SqlDbType.Int, 4, "FKAuditSecondaryLineCallsAfterXXSecs"));
            insertCommand1.Parameters.Add(new SqlParameter("@IgnoreAllAgentSecondaryLines", SqlDbType.Bit, 1, "IgnoreAllAgentSecondaryLines"));
            insertCommand1.Parameters.Add(new SqlParameter("@FKNodeType", SqlDbType.Int, 4, "FKNodeType"));
            insertCommand1.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            insertCommand1.Parameters.Add(new SqlParameter("@FKComputerName", SqlDbType.UniqueIdentifier, 16, "FKComputerName"));
            insertCommand1.Parameters.Add(new SqlParameter("@DateAssigned", SqlDbType.DateTime, 8, "DateAssigned"));
            insertCommand1.Parameters.Add(new SqlParameter("@CallCosting_DefaultCarrierPlanID", SqlDbType.UniqueIdentifier, 16, "CallCosting_DefaultCarrierPlanID"));
            insertCommand1.Parameters.Add(new SqlParameter("@BindToThisIPOnly", SqlDbType.Bit, 1, "BindToThisIPOnly"));
            insertCommand1.Parameters.Add(new SqlParameter("@FKClusterName", SqlDbType.UniqueIdentifier, 16, "FKClusterName"));
            insertCommand1.Parameters.Add(new SqlParameter("@FKFailOver", SqlDbType.UniqueIdentifier, 16, "FKFailOver"));
            insertCommand1.Parameters.Add(new SqlParameter("@MediaServerController", SqlDbType.Int, 4, "MediaServerController"));
            insertCommand1.Parameters.Add(new SqlParameter("@UserName", SqlDbType.NVarChar, 50, "UserName"));
            insertCommand1.Parameters.Add(new SqlParameter("@Password", SqlDbType.NVarChar, 255, "Password"));
            insertCommand1.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            insertCommand1.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            insertCommand1.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            insertCommand1.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            insertCommand1.Parameters.Add(new SqlParameter("@DefaultCOR", SqlDbType.Int, 4, "DefaultCOR"));
            insertCommand1.Parameters.Add(new SqlParameter("@PrefixDigits", SqlDbType.VarChar, 50, "PrefixDigits"));
            insertCommand1.Parameters.Add(new SqlParameter("@PostfixDigits", SqlDbType.VarChar, 50, "PostfixDigits"));
            insertCommand1.Parameters.Add(new SqlParameter("@FkCountry", SqlDbType.UniqueIdentifier, 16, "FkCountry"));
            insertCommand1.Parameters.Add(new SqlParameter("@FkAreaCode", SqlDbType.UniqueIdentifier, 16, "FkAreaCode"));
            insertCommand1.Parameters.Add(new SqlParameter("@MinimumDigits", SqlDbType.Int, 4, "MinimumDigits"));
            insertCommand1.Parameters.Add(new SqlParameter("@MaximumDigits", SqlDbType.Int, 4, "MaximumDigits"));
            insertCommand1.Parameters.Add(new SqlParameter("@IsLicensedForVoice", SqlDbType.Bit, 1, "IsLicensedForVoice"));
            insertCommand1.Parameters.Add(new SqlParameter("@IsLicensedForCallAccounting", SqlDbType.Bit, 1, "IsLicensedForCallAccounting"));
            insertCommand1.Parameters.Add(new SqlParameter("@CallRecorderType", SqlDbType.NVarChar, 100, "CallRecorderType"));
            insertCommand1.Parameters.Add(new SqlParameter("@AgentRingingStateTime", SqlDbType.Int, 4, "AgentRingingStateTime"));
            insertCommand1.Parameters.Add(new SqlParameter("@OutboundDialingPrefix", SqlDbType.NVarChar, 25, "OutboundDialingPrefix"));
            // 4000 characters is the upper limit for a non-max NVarChar value, and it is the
            // widest parameter in this adapter.
            insertCommand1.Parameters.Add(new SqlParameter("@CallRecorderConnectionInfo", SqlDbType.NVarChar, 4000, "CallRecorderConnectionInfo"));
            insertCommand1.Parameters.Add(new SqlParameter("@SilentMonitor", SqlDbType.NVarChar, 10, "SilentMonitor"));
            insertCommand1.Parameters.Add(new SqlParameter("@IsHistorical", SqlDbType.Bit, 1, "IsHistorical"));
            // The insert has a @ModifiedByClientId parameter fed from the row but none for
            // @CreatedByClientId, because the SQL text fills CreatedByClientId from
            // @sync_client_id. The update command does the reverse.
            insertCommand1.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            insertCommand1.Parameters.Add(new SqlParameter("@MisyncSkipSync", SqlDbType.Bit, 1, "MisyncSkipSync"));
            insertCommand1.Parameters.Add(new SqlParameter("@MisyncLastSyncTime", SqlDbType.DateTime, 8, "MisyncLastSyncTime"));
            insertCommand1.Parameters.Add(new SqlParameter("@EnabledForAlarms", SqlDbType.Bit, 1, "EnabledForAlarms"));
            insertCommand1.Parameters.Add(new SqlParameter("@AllowAgentPreview", SqlDbType.Bit, 1, "AllowAgentPreview"));
            insertCommand1.Parameters.Add(new SqlParameter("@ReplyTemplateLocation", SqlDbType.NVarChar, 600, "ReplyTemplateLocation"));
            insertCommand1.Parameters.Add(new SqlParameter("@DataAlarmTimeOutMinutes", SqlDbType.Int, 4, "DataAlarmTimeOutMinutes"));
            insertCommand1.Parameters.Add(new SqlParameter("@FKSchedule", SqlDbType.UniqueIdentifier, 16, "FKSchedule"));
            insertCommand1.Parameters.Add(new SqlParameter("@IsTraceReportingEnabled", SqlDbType.Bit, 1, "IsTraceReportingEnabled"));
            insertCommand1.Parameters.Add(new SqlParameter("@Is24HourEnabled", SqlDbType.Bit, 1, "Is24HourEnabled"));
            insertCommand1.Parameters.Add(new SqlParameter("@MkbDndStartOnlyAfterCallIsOver", SqlDbType.Bit, 1, "MkbDndStartOnlyAfterCallIsOver"));
            insertCommand1.Parameters.Add(new SqlParameter("@DoCreditNonAnsOutboundCalls", SqlDbType.Bit, 1, "DoCreditNonAnsOutboundCalls"));
            insertCommand1.Parameters.Add(new SqlParameter("@RingtoneAudioFile", SqlDbType.NVarChar, 255, "RingtoneAudioFile"));
            insertCommand1.Parameters.Add(new SqlParameter("@FKInboundRoutingWorkflow", SqlDbType.UniqueIdentifier, 16, "FKInboundRoutingWorkflow"));
            insertCommand1.Parameters.Add(new SqlParameter("@FKOutboundRoutingWorkflow", SqlDbType.UniqueIdentifier, 16, "FKOutboundRoutingWorkflow"));
            insertCommand1.Parameters.Add(new SqlParameter("@SubnetMask", SqlDbType.VarChar, 250, "SubnetMask"));
            insertCommand1.Parameters.Add(new SqlParameter("@FKAgentGreetingWorkflow", SqlDbType.UniqueIdentifier, 16, "FKAgentGreetingWorkflow"));
            insertCommand1.Parameters.Add(new SqlParameter("@MediaState", SqlDbType.Int, 4, "MediaState"));
            insertCommand1.Parameters.Add(new SqlParameter("@FKMusicOnHoldPlaylist", SqlDbType.UniqueIdentifier, 16, "FKMusicOnHoldPlaylist"));
            insertCommand1.Parameters.Add(new SqlParameter("@FKResponseRoutingWorkflow", SqlDbType.UniqueIdentifier, 16, "FKResponseRoutingWorkflow"));
            insertCommand1.Parameters.Add(new SqlParameter("@CloudlinkEnabled", SqlDbType.Bit, 1, "CloudlinkEnabled"));
            insertCommand1.Parameters.Add(new SqlParameter("@EnableManualSummary", SqlDbType.Bit, 1, "EnableManualSummary"));
            insertCommand1.Parameters.Add(new SqlParameter("@EnableMaintenanceSummary", SqlDbType.Bit, 1, "EnableMaintenanceSummary"));
            // No source column: the framework sets @sync_client_id to the requesting client's id
            // when it runs the command, and the SQL writes it into CreatedByClientId.
            SqlParameter paramsyncclientid = new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier);
            insertCommand1.Parameters.Add(paramsyncclientid);
            // Output direction lets the framework read the row count back after execution. The SQL
            // sets it from @@rowcount right after the INSERT, before any other statement could
            // change that value.
            SqlParameter paramsyncrowcount = new SqlParameter("@sync_row_count", SqlDbType.Int);
            paramsyncrowcount.Direction = ParameterDirection.Output;
            insertCommand1.Parameters.Add(paramsyncrowcount);
            // Overwrites every column except the key, but only when the server row's ModifiedOn is
            // not later than the client's last received anchor, or when @sync_force_write is 1.
            // For example, with an anchor of 10:00, a server row with ModifiedOn 09:58 is updated.
            // A row edited on the server at 10:03 is left alone and @sync_row_count comes back 0,
            // as it also does for a key with no matching row. A zero count tells the framework the
            // change was not applied, and it then uses the conflict commands below.
            updateCommand1.CommandText = @"UPDATE [tblEnterpriseConfig_Node] SET [NodeID] = @NodeID, [Name] = @Name, [LastModified] = @LastModified, [IPAddress] = @IPAddress, [IPPort] = @IPPort, [FKAuditHoldingCallsAfterXXSecs] = @FKAuditHoldingCallsAfterXXSecs, [FKAuditPrimeLineCallsAfterXXSecs] = @FKAuditPrimeLineCallsAfterXXSecs, [FKAuditSecondaryLineCallsAfterXXSecs] = @FKAuditSecondaryLineCallsAfterXXSecs, [IgnoreAllAgentSecondaryLines] = @IgnoreAllAgentSecondaryLines, [FKNodeType] = @FKNodeType, [FKSite] = @FKSite, [FKComputerName] = @FKComputerName, [DateAssigned] = @DateAssigned, [CallCosting_DefaultCarrierPlanID] = @CallCosting_DefaultCarrierPlanID, [BindToThisIPOnly] = @BindToThisIPOnly, [FKClusterName] = @FKClusterName, [FKFailOver] = @FKFailOver, [MediaServerController] = @MediaServerController, [UserName] = @UserName, [Password] = @Password, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [DefaultCOR] = @DefaultCOR, [PrefixDigits] = @PrefixDigits, [PostfixDigits] = @PostfixDigits, [FkCountry] = @FkCountry, [FkAreaCode] = @FkAreaCode, [MinimumDigits] = @MinimumDigits, [MaximumDigits] = @MaximumDigits, [IsLicensedForVoice] = @IsLicensedForVoice, [IsLicensedForCallAccounting] = @IsLicensedForCallAccounting, [CallRecorderType] = @CallRecorderType, [AgentRingingStateTime] = @AgentRingingStateTime, [OutboundDialingPrefix] = @OutboundDialingPrefix, [CallRecorderConnectionInfo] = @CallRecorderConnectionInfo, [SilentMonitor] = @SilentMonitor, [IsHistorical] = @IsHistorical, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [MisyncSkipSync] = @MisyncSkipSync, [MisyncLastSyncTime] = @MisyncLastSyncTime, [EnabledForAlarms] = @EnabledForAlarms, [AllowAgentPreview] = @AllowAgentPreview, [ReplyTemplateLocation] = @ReplyTemplateLocation, [DataAlarmTimeOutMinutes] = @DataAlarmTimeOutMinutes, [FKSchedule] = @FKSchedule, [IsTraceReportingEnabled] = @IsTraceReportingEnabled, [Is24HourEnabled] = @Is24HourEnabled, [MkbDndStartOnlyAfterCallIsOver] = @MkbDndStartOnlyAfterCallIsOver, [DoCreditNonAnsOutboundCalls] = @DoCreditNonAnsOutboundCalls, [RingtoneAudioFile] = @RingtoneAudioFile, [FKInboundRoutingWorkflow] = @FKInboundRoutingWorkflow, [FKOutboundRoutingWorkflow] = @FKOutboundRoutingWorkflow, [SubnetMask] = @SubnetMask, [FKAgentGreetingWorkflow] = @FKAgentGreetingWorkflow, [MediaState] = @MediaState, [FKMusicOnHoldPlaylist] = @FKMusicOnHoldPlaylist, [FKResponseRoutingWorkflow] = @FKResponseRoutingWorkflow, [CloudlinkEnabled] = @CloudlinkEnabled, [EnableManualSummary] = @EnableManualSummary, [EnableMaintenanceSummary] = @EnableMaintenanceSummary WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            updateCommand1.CommandType = CommandType.Text;
            updateCommand1.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            updateCommand1.Parameters.Add(new SqlParameter("@NodeID", SqlDbType.Int, 4, "NodeID"));
            updateCommand1.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            updateCommand1.Parameters.Add(new SqlParameter("@LastModified", SqlDbType.DateTime, 8, "LastModified"));
            updateCommand1.Parameters.Add(new SqlParameter("@IPAddress", SqlDbType.VarChar, 1024, "IPAddress"));
            updateCommand1.Parameters.Add(new SqlParameter("@IPPort", SqlDbType.Int, 4, "IPPort"));
            updateCommand1.Parameters.Add(new SqlParameter("@FKAuditHoldingCallsAfterXXSecs", SqlDbType.Int, 4, "FKAuditHoldingCallsAfterXXSecs"));
            updateCommand1.Parameters.Add(new SqlParameter("@FKAuditPrimeLineCallsAfterXXSecs", SqlDbType.Int, 4, "FKAuditPrimeLineCallsAfterXXSecs"));
            updateCommand1.Parameters.Add(new SqlParameter("@FKAuditSecondaryLineCallsAfterXXSecs", SqlDbType.Int, 4, "FKAuditSecondaryLineCallsAfterXXSecs"));
            updateCommand1.Parameters.Add(new SqlParameter("@IgnoreAllAgentSecondaryLines", SqlDbType.Bit, 1, "IgnoreAllAgentSecondaryLines"));
            updateCommand1.Parameters.Add(new SqlParameter("@FKNodeType", SqlDbType.Int, 4, "FKNodeType"));
            updateCommand1.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            updateCommand1.Parameters.Add(new SqlParameter("@FKComputerName", SqlDbType.UniqueIdentifier, 16, "FKComputerName"));
            updateCommand1.Parameters.Add(new SqlParameter("@DateAssigned", SqlDbType.DateTime, 8, "DateAssigned"));
            updateCommand1.Parameters.Add(new SqlParameter("@CallCosting_DefaultCarrierPlanID", SqlDbType.UniqueIdentifier, 16, "CallCosting_DefaultCarrierPlanID"));
            updateCommand1.Parameters.Add(new SqlParameter("@BindToThisIPOnly", SqlDbType.Bit, 1, "BindToThisIPOnly"));
            updateCommand1.Parameters.Add(new SqlParameter("@FKClusterName", SqlDbType.UniqueIdentifier, 16, "FKClusterName"));
            updateCommand1.Parameters.Add(new SqlParameter("@FKFailOver", SqlDbType.UniqueIdentifier, 16, "FKFailOver"));
            updateCommand1.Parameters.Add(new SqlParameter("@MediaServerController", SqlDbType.Int, 4, "MediaServerController"));
            updateCommand1.Parameters.Add(new SqlParameter("@UserName", SqlDbType.NVarChar, 50, "UserName"));
            updateCommand1.Parameters.Add(new SqlParameter("@Password", SqlDbType.NVarChar, 255, "Password"));
            updateCommand1.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            updateCommand1.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            // ModifiedOn is written from the client's row. The WHERE clause compares the server's
            // stored ModifiedOn with the anchor before this write replaces it, and the incremental
            // updates query later filters on the value written here.
            updateCommand1.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            updateCommand1.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            updateCommand1.Parameters.Add(new SqlParameter("@DefaultCOR", SqlDbType.Int, 4, "DefaultCOR"));
            updateCommand1.Parameters.Add(new SqlParameter("@PrefixDigits", SqlDbType.VarChar, 50, "PrefixDigits"));
            updateCommand1.Parameters.Add(new SqlParameter("@PostfixDigits", SqlDbType.VarChar, 50, "PostfixDigits"));
            updateCommand1.Parameters.Add(new SqlParameter("@FkCountry", SqlDbType.UniqueIdentifier, 16, "FkCountry"));
            updateCommand1.Parameters.Add(new SqlParameter("@FkAreaCode", SqlDbType.UniqueIdentifier, 16, "FkAreaCode"));
            updateCommand1.Parameters.Add(new SqlParameter("@MinimumDigits", SqlDbType.Int, 4, "MinimumDigits"));
            updateCommand1.Parameters.Add(new SqlParameter("@MaximumDigits", SqlDbType.Int, 4, "MaximumDigits"));
            updateCommand1.Parameters.Add(new SqlParameter("@IsLicensedForVoice", SqlDbType.Bit, 1, "IsLicensedForVoice"));
            updateCommand1.Parameters.Add(new SqlParameter("@IsLicensedForCallAccounting", SqlDbType.Bit, 1, "IsLicensedForCallAccounting"));
            updateCommand1.Parameters.Add(new SqlParameter("@CallRecorderType", SqlDbType.NVarChar, 100, "CallRecorderType"));
            updateCommand1.Parameters.Add(new SqlParameter("@AgentRingingStateTime", SqlDbType.Int, 4, "AgentRingingStateTime"));
            updateCommand1.Parameters.Add(new SqlParameter("@OutboundDialingPrefix", SqlDbType.NVarChar, 25, "OutboundDialingPrefix"));
            updateCommand1.Parameters.Add(new SqlParameter("@CallRecorderConnectionInfo", SqlDbType.NVarChar, 4000, "CallRecorderConnectionInfo"));
            updateCommand1.Parameters.Add(new SqlParameter("@SilentMonitor", SqlDbType.NVarChar, 10, "SilentMonitor"));
            updateCommand1.Parameters.Add(new SqlParameter("@IsHistorical", SqlDbType.Bit, 1, "IsHistorical"));
            // The update takes CreatedByClientId from the row but has no @ModifiedByClientId,
            // because the SQL sets ModifiedByClientId to @sync_client_id. That stamp lets the
            // incremental updates query skip this change when the same client next asks, while
            // other clients can still receive it.
            updateCommand1.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            updateCommand1.Parameters.Add(new SqlParameter("@MisyncSkipSync", SqlDbType.Bit, 1, "MisyncSkipSync"));
            updateCommand1.Parameters.Add(new SqlParameter("@MisyncLastSyncTime", SqlDbType.DateTime, 8, "MisyncLastSyncTime"));
            updateCommand1.Parameters.Add(new SqlParameter("@EnabledForAlarms", SqlDbType.Bit, 1, "EnabledForAlarms"));
            updateCommand1.Parameters.Add(new SqlParameter("@AllowAgentPreview", SqlDbType.Bit, 1, "AllowAgentPreview"));
            updateCommand1.Parameters.Add(new SqlParameter("@ReplyTemplateLocation", SqlDbType.NVarChar, 600, "ReplyTemplateLocation"));
            updateCommand1.Parameters.Add(new SqlParameter("@DataAlarmTimeOutMinutes", SqlDbType.Int, 4, "DataAlarmTimeOutMinutes"));
            updateCommand1.Parameters.Add(new SqlParameter("@FKSchedule", SqlDbType.UniqueIdentifier, 16, "FKSchedule"));
            updateCommand1.Parameters.Add(new SqlParameter("@IsTraceReportingEnabled", SqlDbType.Bit, 1, "IsTraceReportingEnabled"));
            updateCommand1.Parameters.Add(new SqlParameter("@Is24HourEnabled", SqlDbType.Bit, 1, "Is24HourEnabled"));
            updateCommand1.Parameters.Add(new SqlParameter("@MkbDndStartOnlyAfterCallIsOver", SqlDbType.Bit, 1, "MkbDndStartOnlyAfterCallIsOver"));
            updateCommand1.Parameters.Add(new SqlParameter("@DoCreditNonAnsOutboundCalls", SqlDbType.Bit, 1, "DoCreditNonAnsOutboundCalls"));
            updateCommand1.Parameters.Add(new SqlParameter("@RingtoneAudioFile", SqlDbType.NVarChar, 255, "RingtoneAudioFile"));
            updateCommand1.Parameters.Add(new SqlParameter("@FKInboundRoutingWorkflow", SqlDbType.UniqueIdentifier, 16, "FKInboundRoutingWorkflow"));
            updateCommand1.Parameters.Add(new SqlParameter("@FKOutboundRoutingWorkflow", SqlDbType.UniqueIdentifier, 16, "FKOutboundRoutingWorkflow"));
            updateCommand1.Parameters.Add(new SqlParameter("@SubnetMask", SqlDbType.VarChar, 250, "SubnetMask"));
            updateCommand1.Parameters.Add(new SqlParameter("@FKAgentGreetingWorkflow", SqlDbType.UniqueIdentifier, 16, "FKAgentGreetingWorkflow"));
            updateCommand1.Parameters.Add(new SqlParameter("@MediaState", SqlDbType.Int, 4, "MediaState"));
            updateCommand1.Parameters.Add(new SqlParameter("@FKMusicOnHoldPlaylist", SqlDbType.UniqueIdentifier, 16, "FKMusicOnHoldPlaylist"));
            updateCommand1.Parameters.Add(new SqlParameter("@FKResponseRoutingWorkflow", SqlDbType.UniqueIdentifier, 16, "FKResponseRoutingWorkflow"));
            updateCommand1.Parameters.Add(new SqlParameter("@CloudlinkEnabled", SqlDbType.Bit, 1, "CloudlinkEnabled"));
            updateCommand1.Parameters.Add(new SqlParameter("@EnableManualSummary", SqlDbType.Bit, 1, "EnableManualSummary"));
            updateCommand1.Parameters.Add(new SqlParameter("@EnableMaintenanceSummary", SqlDbType.Bit, 1, "EnableMaintenanceSummary"));
            SqlParameter paramsyncclientid1 = new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier);
            updateCommand1.Parameters.Add(paramsyncclientid1);
            // @sync_force_write is 1 when the framework retries a change with force write after a
            // conflict. The row is then overwritten whatever its ModifiedOn. With 0 the anchor
            // test decides.
            SqlParameter paramsyncforcewrite = new SqlParameter("@sync_force_write", SqlDbType.Bit);
            updateCommand1.Parameters.Add(paramsyncforcewrite);
            // Typed DateTime to match ModifiedOn, which it is compared with. The anchor comes from
            // the framework's session, not from the row being applied.
            SqlParameter paramsynclastreceivedanchor = new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime);
            updateCommand1.Parameters.Add(paramsynclastreceivedanchor);
            // Output, so the framework can read how many rows the UPDATE changed. The count is 0
            // when the key is missing or the anchor test blocked the write.
            SqlParameter paramsyncrowcount1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            paramsyncrowcount1.Direction = ParameterDirection.Output;
            updateCommand1.Parameters.Add(paramsyncrowcount1);
            // The delete follows the same ModifiedOn and force-write rule as the update, and
            // @sync_row_count is captured right after the DELETE, before the tracking statements
            // change @@rowcount. The tracking table then gets one row per table and key: a new
            // entry is inserted, or an existing one is re-stamped with the deleting client. This
            // happens only when the DELETE removed a row, because the IF block checks
            // the row count. DeletedOn comes from the table's default, on a repeated delete too.
            deleteCommand1.CommandText = @"DELETE FROM [tblEnterpriseConfig_Node] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF (@sync_row_count > 0) BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblEnterpriseConfig_Node') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblEnterpriseConfig_Node', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblEnterpriseConfig_Node') AND ([DeletedRecordId1] = @Pkey) END END";
            // The delete binds only the key from the row. Every other value it uses is a @sync_
            // session value, so unlike the insert and update no other column is bound.
            deleteCommand1.CommandType = CommandType.Text;
            deleteCommand1.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Used only by the tracking statements. It records which client deleted the row, so
            // the incremental deletes query does not send that client its own delete back.
            SqlParameter paramsyncclientid2 = new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier);
            deleteCommand1.Parameters.Add(paramsyncclientid2);
            // As in the update, 1 removes the row whatever its ModifiedOn, and 0 leaves the anchor
            // test in force.
            SqlParameter paramsyncforcewrite1 = new SqlParameter("@sync_force_write", SqlDbType.Bit);
            deleteCommand1.Parameters.Add(paramsyncforcewrite1);
            SqlParameter paramsynclastreceivedanchor1 = new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime);
            deleteCommand1.Parameters.Add(paramsynclastreceivedanchor1);
            // Output: 0 means nothing was deleted, and then the IF block writes no tracking row
            // either.
            SqlParameter paramsyncrowcount2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            paramsyncrowcount2.Direction = ParameterDirection.Output;
            deleteCommand1.Parameters.Add(paramsyncrowcount2);
            // Looks up this table's delete record for one key and returns the deleted key and the
            // time of deletion. An empty result means the tracking table holds no delete for that
            // key.
            selectConflictDeletedRowsCommand1.CommandText = @"SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblEnterpriseConfig_Node') AND ([DeletedRecordId1] = @Pkey)";
            selectConflictDeletedRowsCommand1.CommandType = CommandType.Text;
            // Bound to the Pkey of the client's row being applied, as in the update and delete.
            selectConflictDeletedRowsCommand1.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returns the server's current copy of one row by key, with the same column list as
            // the incremental selects, so a conflict presents the full server version. It has no
            // anchor or client filter, so it returns the row whoever changed it last, and it
            // returns nothing once the row is deleted.
            selectConflictUpdatedRowsCommand1.CommandText = @"SELECT [Pkey], [NodeID], [Name], [LastModified], [IPAddress], [IPPort], [FKAuditHoldingCallsAfterXXSecs], [FKAuditPrimeLineCallsAfterXXSecs], [FKAuditSecondaryLineCallsAfterXXSecs], [IgnoreAllAgentSecondaryLines], [FKNodeType], [FKSite], [FKComputerName], [DateAssigned], [CallCosting_DefaultCarrierPlanID], [BindToThisIPOnly], [FKClusterName], [FKFailOver], [MediaServerController], [UserName], [Password], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [DefaultCOR], [PrefixDigits], [PostfixDigits], [FkCountry], [FkAreaCode], [MinimumDigits], [MaximumDigits], [IsLicensedForVoice], [IsLicensedForCallAccounting], [CallRecorderType], [AgentRingingStateTime], [OutboundDialingPrefix], [CallRecorderConnectionInfo], [SilentMonitor], [IsHistorical], [CreatedByClientId], [ModifiedByClientId], [MisyncSkipSync], [MisyncLastSyncTime], [EnabledForAlarms], [AllowAgentPreview], [ReplyTemplateLocation], [DataAlarmTimeOutMinutes], [FKSchedule], [IsTraceReportingEnabled], [Is24HourEnabled], [MkbDndStartOnlyAfterCallIsOver], [DoCreditNonAnsOutboundCalls], [RingtoneAudioFile], [FKInboundRoutingWorkflow], [FKOutboundRoutingWorkflow], [SubnetMask], [FKAgentGreetingWorkflow], [MediaState], [FKMusicOnHoldPlaylist], [FKResponseRoutingWorkflow], [CloudlinkEnabled], [EnableManualSummary], [EnableMaintenanceSummary] FROM tblEnterpriseConfig_Node WHERE ([Pkey] = @Pkey)";
            selectConflictUpdatedRowsCommand1.CommandType = CommandType.Text;
            selectConflictUpdatedRowsCommand1.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Sends rows created on the server inside the window (last anchor, new anchor]. The
            // lower bound is exclusive and the upper inclusive, so a row whose CreatedOn equals an
            // anchor falls in exactly one window. For example, with last 10:00 and new 10:05, a
            // row created at 10:00 is not sent (it belonged to the earlier window), but one
            // created at 10:05 is. Rows the requesting client created are left out. The IS NULL
            // branch is needed because <> against NULL is never true in SQL, which would drop rows
            // with no creating client.
            selectIncrementalInsertsCommand1.CommandText = @"SELECT [Pkey], [NodeID], [Name], [LastModified], [IPAddress], [IPPort], [FKAuditHoldingCallsAfterXXSecs], [FKAuditPrimeLineCallsAfterXXSecs], [FKAuditSecondaryLineCallsAfterXXSecs], [IgnoreAllAgentSecondaryLines], [FKNodeType], [FKSite], [FKComputerName], [DateAssigned], [CallCosting_DefaultCarrierPlanID], [BindToThisIPOnly], [FKClusterName], [FKFailOver], [MediaServerController], [UserName], [Password], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [DefaultCOR], [PrefixDigits], [PostfixDigits], [FkCountry], [FkAreaCode], [MinimumDigits], [MaximumDigits], [IsLicensedForVoice], [IsLicensedForCallAccounting], [CallRecorderType], [AgentRingingStateTime], [OutboundDialingPrefix], [CallRecorderConnectionInfo], [SilentMonitor], [IsHistorical], [CreatedByClientId], [ModifiedByClientId], [MisyncSkipSync], [MisyncLastSyncTime], [EnabledForAlarms], [AllowAgentPreview], [ReplyTemplateLocation], [DataAlarmTimeOutMinutes], [FKSchedule], [IsTraceReportingEnabled], [Is24HourEnabled], [MkbDndStartOnlyAfterCallIsOver], [DoCreditNonAnsOutboundCalls], [RingtoneAudioFile], [FKInboundRoutingWorkflow], [FKOutboundRoutingWorkflow], [SubnetMask], [FKAgentGreetingWorkflow], [MediaState], [FKMusicOnHoldPlaylist], [FKResponseRoutingWorkflow], [CloudlinkEnabled], [EnableManualSummary], [EnableMaintenanceSummary] FROM tblEnterpriseConfig_Node WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            selectIncrementalInsertsCommand1.CommandType = CommandType.Text;
            // Matched against CreatedByClientId, the column the insert command stamps. This is how
            // a client's own inserts are kept from coming back to it.
            SqlParameter paramsyncclientid3 = new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier);
            selectIncrementalInsertsCommand1.Parameters.Add(paramsyncclientid3);
            SqlParameter paramsynclastreceivedanchor2 = new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime);
            selectIncrementalInsertsCommand1.Parameters.Add(paramsynclastreceivedanchor2);
            // The two anchors work as a pair. If the new anchor is not later than the last one,
            // the window is empty and no inserts are sent.
            SqlParameter paramsyncnewreceivedanchor = new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime);
            selectIncrementalInsertsCommand1.Parameters.Add(paramsyncnewreceivedanchor);
            // A delete is sent only when @sync_initialized is 1. This means a first sync never
            // sends deletes and a new client receives only the current rows. The window uses
            // DeletedOn in the same (last, new] form as the inserts. The test DeletedByClientId <>
            // @sync_client_id has an IS NULL branch, so tracking rows with a NULL
            // DeletedByClientId are selected too. The key is aliased as [Pkey] so the
            // framework can match it to the table's primary key.
            selectIncrementalDeletesCommand1.CommandText = @"SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblEnterpriseConfig_Node') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            // The adapter's SQL reads tracking rows by table name, so the delete and
            // deletes-related queries for other tables can share tblConfig_DeleteTracking without
            // mixing entries.
            selectIncrementalDeletesCommand1.CommandType = CommandType.Text;
            SqlParameter paramsyncclientid4 = new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier);
            selectIncrementalDeletesCommand1.Parameters.Add(paramsyncclientid4);
            // Typed Bit to match the = 1 test in the SQL. Any other value, including NULL, makes
            // the whole condition fail, so no deletes are returned.
            SqlParameter paramsyncinitialized = new SqlParameter("@sync_initialized", SqlDbType.Bit);
            selectIncrementalDeletesCommand1.Parameters.Add(paramsyncinitialized);
            // Deletes use the same half-open window as inserts and updates, but it is measured on
            // DeletedOn in the tracking table rather than on the data table's own columns.
            SqlParameter paramsynclastreceivedanchor3 = new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime);
            selectIncrementalDeletesCommand1.Parameters.Add(paramsynclastreceivedanchor3);
            SqlParameter paramsyncnewreceivedanchor1 = new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime);
            selectIncrementalDeletesCommand1.Parameters.Add(paramsyncnewreceivedanchor1);
            // A changed row is sent as an update only if it already existed at the last anchor
            // (CreatedOn <= last anchor). This keeps a row from being sent both as an insert and
            // as an update in the same window. For example, with the window from 10:00 to 10:05, a
            // row created at 10:02 and edited at 10:04 is sent only by the inserts query. A row
            // created at 09:00 and edited at 10:04 is sent here. As with inserts, changes by the
            // requesting client are skipped, and rows with a NULL ModifiedByClientId are kept.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            selectIncrementalUpdatesCommand1.CommandText = @"SELECT [Pkey], [NodeID], [Name], [LastModified], [IPAddress], [IPPort], [FKAuditHoldingCallsAfterXXSecs], [FKAuditPrimeLineCallsAfterXXSecs], [FKAuditSecondaryLineCallsAfterXXSecs], [IgnoreAllAgentSecondaryLines], [FKNodeType], [FKSite], [FKComputerName], [DateAssigned], [CallCosting_DefaultCarrierPlanID], [BindToThisIPOnly], [FKClusterName], [FKFailOver], [MediaServerController], [UserName], [Password], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [DefaultCOR], [PrefixDigits], [PostfixDigits], [FkCountry], [FkAreaCode], [MinimumDigits], [MaximumDigits], [IsLicensedForVoice], [IsLicensedForCallAccounting], [CallRecorderType], [AgentRingingStateTime], [OutboundDialingPrefix], [CallRecorderConnectionInfo], [SilentMonitor], [IsHistorical], [CreatedByClientId], [ModifiedByClientId], [MisyncSkipSync], [MisyncLastSyncTime], [EnabledForAlarms], [AllowAgentPreview], [ReplyTemplateLocation], [DataAlarmTimeOutMinutes], [FKSchedule], [IsTraceReportingEnabled], [Is24HourEnabled], [MkbDndStartOnlyAfterCallIsOver], [DoCreditNonAnsOutboundCalls], [RingtoneAudioFile], [FKInboundRoutingWorkflow], [FKOutboundRoutingWorkflow], [SubnetMask], [FKAgentGreetingWorkflow], [MediaState], [FKMusicOnHoldPlaylist], [FKResponseRoutingWorkflow], [CloudlinkEnabled], [EnableManualSummary], [EnableMaintenanceSummary] FROM tblEnterpriseConfig_Node WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            // The full column list matches the inserts and conflict queries, so an added column
            // has to go into all three SELECTs as well as the INSERT, the UPDATE and both
            // parameter lists.
            selectIncrementalUpdatesCommand1.CommandType = CommandType.Text;
            // Compared with ModifiedByClientId, the column the update command stamps, so a
            // client's own updates are not sent back to it.
            SqlParameter paramsyncclientid5 = new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier);
            selectIncrementalUpdatesCommand1.Parameters.Add(paramsyncclientid5);
            // The test CreatedOn <= last anchor here and the test CreatedOn > last anchor in the
            // inserts query split rows cleanly only when both receive the same
            // @sync_last_received_anchor.
            SqlParameter paramsynclastreceivedanchor4 = new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime);
            selectIncrementalUpdatesCommand1.Parameters.Add(paramsynclastreceivedanchor4);
            SqlParameter paramsyncnewreceivedanchor2 = new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime);
            selectIncrementalUpdatesCommand1.Parameters.Add(paramsyncnewreceivedanchor2);
            // Nothing is executed here; the database is only touched when the framework later runs
            // these commands.
            return sa;
        }
    }
}
