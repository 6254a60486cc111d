/*
 * Builds one SqlDataAdapter that reads and writes the whole tblEnterpriseConfig_Node table through
 * plain text SQL. The select command fills a DataTable with 64 named columns. The insert and
 * update commands both run the same upsert keyed on Pkey, and each binds 64 parameters to the
 * DataTable columns of the same name. The delete command removes a row by Pkey alone. All four
 * commands run on the connection and transaction the caller passes in, so a Fill and a later
 * Update take part in that caller's unit of work.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using jaltaRen.Framework.Common;


namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{

		/// <summary>
		/// Returns a new adapter on each call; nothing is cached or shared between calls, so
		/// callers own and dispose the result. The connection is not opened here: DbDataAdapter
		/// opens a closed connection for the length of a Fill or Update and closes it again, but
		/// leaves an already open one as it was. The transaction may be null when the caller is not
		/// in one. If it is not null, it must belong to the same connection, or SqlCommand raises
		/// an error when a command executes.
		/// </summary>
		public static SqlDataAdapter Get_tblEnterpriseConfig_NodeAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			// The adapter starts with no commands, so each of the four is created before its text
			// and parameters are set; later steps dereference them without null checks.
			SqlDataAdapter adapter = new SqlDataAdapter();
			// All four commands are created together so that the later blocks can set CommandText,
			// Connection and Transaction directly on each of them.
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();

			// Has no WHERE clause or parameters, so Fill loads every row in the table. Columns are
			// listed by name, so the DataTable gets exactly these columns regardless of the
			// physical column order in the database. These names are the source column names that
			// the insert and update parameters look up, so renaming a column here without renaming
			// it in those parameters breaks Update for that column.
			adapter.SelectCommand.CommandText = "SELECT [Pkey], [NodeID], [Name], [LastModified], [IPAddress], [IPPort], [FKAuditHoldingCallsAfterXXSecs], [FKAuditPrimeLineCallsAfterXXSecs], [FKAuditSecondaryLineCallsAfterXXSecs], [IgnoreAllAgentSecondaryLines], [FKNodeType], [FKSite], [FKComputerName], [DateAssigned], [CallCosting_DefaultCarrierPlanID], [BindToThisIPOnly], [FKClusterName], [FKFailOver], [MediaServerController], [UserName], [Password], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [DefaultCOR], [PrefixDigits], [PostfixDigits], [FkCountry], [FkAreaCode], [MinimumDigits], [MaximumDigits], [IsLicensedForVoice], [IsLicensedForCallAccounting], [CallRecorderType], [AgentRingingStateTime], [OutboundDialingPrefix], [CallRecorderConnectionInfo], [SilentMonitor], [IsHistorical], [CreatedByClientId], [ModifiedByClientId], [MisyncSkipSync], [MisyncLastSyncTime], [EnabledForAlarms], [AllowAgentPreview], [ReplyTemplateLocation], [DataAlarmTimeOutMinutes], [FKSchedule], [IsTraceReportingEnabled], [Is24HourEnabled], [MkbDndStartOnlyAfterCallIsOver], [DoCreditNonAnsOutboundCalls], [RingtoneAudioFile], [FKInboundRoutingWorkflow], [FKOutboundRoutingWorkflow], [SubnetMask], [FKAgentGreetingWorkflow], [MediaState], [FKMusicOnHoldPlaylist], [FKResponseRoutingWorkflow], [CloudlinkEnabled], [EnableManualSummary], [EnableMaintenanceSummary] FROM tblEnterpriseConfig_Node";
			// Text marks the command as a raw SQL batch rather than a stored procedure name.
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			// Binding the caller's transaction to every command lets reads and writes see the same
			// uncommitted state. This matters when the connection already has a local transaction
			// open, because SqlCommand refuses to execute on that connection without it.
			adapter.SelectCommand.Transaction = transaction;

			// DataAdapter.Update sends rows in the Added state here. Because the batch first
			// checks whether Pkey exists, an Added row whose key is already in the table updates
			// that row instead of failing on a duplicate key. For example, a new row with an
			// existing Pkey and Name "B" changes the stored Name to "B". Either branch touches
			// exactly one row, so the adapter sees one row affected and accepts the change. Every
			// column except Pkey is overwritten with the row's current value, including CreatedOn
			// and CreatedBy.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Node] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Node] SET [NodeID] = @NodeID, [Name] = @Name, [LastModified] = @LastModified, [IPAddress] = @IPAddress, [IPPort] = @IPPort, [FKAuditHoldingCallsAfterXXSecs] = @FKAuditHoldingCallsAfterXXSecs, [FKAuditPrimeLineCallsAfterXXSecs] = @FKAuditPrimeLineCallsAfterXXSecs, [FKAuditSecondaryLineCallsAfterXXSecs] = @FKAuditSecondaryLineCallsAfterXXSecs, [IgnoreAllAgentSecondaryLines] = @IgnoreAllAgentSecondaryLines, [FKNodeType] = @FKNodeType, [FKSite] = @FKSite, [FKComputerName] = @FKComputerName, [DateAssigned] = @DateAssigned, [CallCosting_DefaultCarrierPlanID] = @CallCosting_DefaultCarrierPlanID, [BindToThisIPOnly] = @BindToThisIPOnly, [FKClusterName] = @FKClusterName, [FKFailOver] = @FKFailOver, [MediaServerController] = @MediaServerController, [UserName] = @UserName, [Password] = @Password, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [DefaultCOR] = @DefaultCOR, [PrefixDigits] = @PrefixDigits, [PostfixDigits] = @PostfixDigits, [FkCountry] = @FkCountry, [FkAreaCode] = @FkAreaCode, [MinimumDigits] = @MinimumDigits, [MaximumDigits] = @MaximumDigits, [IsLicensedForVoice] = @IsLicensedForVoice, [IsLicensedForCallAccounting] = @IsLicensedForCallAccounting, [CallRecorderType] = @CallRecorderType, [AgentRingingStateTime] = @AgentRingingStateTime, [OutboundDialingPrefix] = @OutboundDialingPrefix, [CallRecorderConnectionInfo] = @CallRecorderConnectionInfo, [SilentMonitor] = @SilentMonitor, [IsHistorical] = @IsHistorical, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [MisyncSkipSync] = @MisyncSkipSync, [MisyncLastSyncTime] = @MisyncLastSyncTime, [EnabledForAlarms] = @EnabledForAlarms, [AllowAgentPreview] = @AllowAgentPreview, [ReplyTemplateLocation] = @ReplyTemplateLocation, [DataAlarmTimeOutMinutes] = @DataAlarmTimeOutMinutes, [FKSchedule] = @FKSchedule, [IsTraceReportingEnabled] = @IsTraceReportingEnabled, [Is24HourEnabled] = @Is24HourEnabled, [MkbDndStartOnlyAfterCallIsOver] = @MkbDndStartOnlyAfterCallIsOver, [DoCreditNonAnsOutboundCalls] = @DoCreditNonAnsOutboundCalls, [RingtoneAudioFile] = @RingtoneAudioFile, [FKInboundRoutingWorkflow] = @FKInboundRoutingWorkflow, [FKOutboundRoutingWorkflow] = @FKOutboundRoutingWorkflow, [SubnetMask] = @SubnetMask, [FKAgentGreetingWorkflow] = @FKAgentGreetingWorkflow, [MediaState] = @MediaState, [FKMusicOnHoldPlaylist] = @FKMusicOnHoldPlaylist, [FKResponseRoutingWorkflow] = @FKResponseRoutingWorkflow, [CloudlinkEnabled] = @CloudlinkEnabled, [EnableManualSummary] = @EnableManualSummary, [EnableMaintenanceSummary] = @EnableMaintenanceSummary WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Node] ([Pkey], [NodeID], [Name], [LastModified], [IPAddress], [IPPort], [FKAuditHoldingCallsAfterXXSecs], [FKAuditPrimeLineCallsAfterXXSecs], [FKAuditSecondaryLineCallsAfterXXSecs], [IgnoreAllAgentSecondaryLines], [FKNodeType], [FKSite], [FKComputerName], [DateAssigned], [CallCosting_DefaultCarrierPlanID], [BindToThisIPOnly], [FKClusterName], [FKFailOver], [MediaServerController], [UserName], [Password], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [DefaultCOR], [PrefixDigits], [PostfixDigits], [FkCountry], [FkAreaCode], [MinimumDigits], [MaximumDigits], [IsLicensedForVoice], [IsLicensedForCallAccounting], [CallRecorderType], [AgentRingingStateTime], [OutboundDialingPrefix], [CallRecorderConnectionInfo], [SilentMonitor], [IsHistorical], [CreatedByClientId], [ModifiedByClientId], [MisyncSkipSync], [MisyncLastSyncTime], [EnabledForAlarms], [AllowAgentPreview], [ReplyTemplateLocation], [DataAlarmTimeOutMinutes], [FKSchedule], [IsTraceReportingEnabled], [Is24HourEnabled], [MkbDndStartOnlyAfterCallIsOver], [DoCreditNonAnsOutboundCalls], [RingtoneAudioFile], [FKInboundRoutingWorkflow], [FKOutboundRoutingWorkflow], [SubnetMask], [FKAgentGreetingWorkflow], [MediaState], [FKMusicOnHoldPlaylist], [FKResponseRoutingWorkflow], [CloudlinkEnabled], [EnableManualSummary], [EnableMaintenanceSummary]) VALUES (@Pkey, @NodeID, @Name, @LastModified, @IPAddress, @IPPort, @FKAuditHoldingCallsAfterXXSecs, @FKAuditPrimeLineCallsAfterXXSecs, @FKAuditSecondaryLineCallsAfterXXSecs, @IgnoreAllAgentSecondaryLines, @FKNodeType, @FKSite, @FKComputerName, @DateAssigned, @CallCosting_DefaultCarrierPlanID, @BindToThisIPOnly, @FKClusterName, @FKFailOver, @MediaServerController, @UserName, @Password, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @DefaultCOR, @PrefixDigits, @PostfixDigits, @FkCountry, @FkAreaCode, @MinimumDigits, @MaximumDigits, @IsLicensedForVoice, @IsLicensedForCallAccounting, @CallRecorderType, @AgentRingingStateTime, @OutboundDialingPrefix, @CallRecorderConnectionInfo, @SilentMonitor, @IsHistorical, @CreatedByClientId, @ModifiedByClientId, @MisyncSkipSync, @MisyncLastSyncTime, @EnabledForAlarms, @AllowAgentPreview, @ReplyTemplateLocation, @DataAlarmTimeOutMinutes, @FKSchedule, @IsTraceReportingEnabled, @Is24HourEnabled, @MkbDndStartOnlyAfterCallIsOver, @DoCreditNonAnsOutboundCalls, @RingtoneAudioFile, @FKInboundRoutingWorkflow, @FKOutboundRoutingWorkflow, @SubnetMask, @FKAgentGreetingWorkflow, @MediaState, @FKMusicOnHoldPlaylist, @FKResponseRoutingWorkflow, @CloudlinkEnabled, @EnableManualSummary, @EnableMaintenanceSummary);";
			// A batch with IF/ELSE must be sent as Text; CommandType.StoredProcedure would treat
			// the whole string as a procedure name.
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			// The insert and update paths share the connection and transaction set for the select,
			// so a Fill followed by an Update inside one transaction reads and writes
			// consistently.
			adapter.InsertCommand.Transaction = transaction;
			// Each parameter takes its value from the DataRow column named by its last argument,
			// using the default Current row version. The "@Pkey" name is used twice in the batch,
			// in the EXISTS test and in the WHERE or VALUES part, and one parameter supplies both
			// uses. Pkey is never generated here. The row must already carry a Guid, since a null
			// Pkey makes the EXISTS test false and leads to an INSERT with a null key.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// Fixed-length types such as Int, Bit, DateTime and UniqueIdentifier ignore the size
			// argument. The 4, 1, 8 and 16 written for them only mirror their storage width.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@NodeID", SqlDbType.Int, 4, "NodeID"));
			// For variable-length strings the size caps what SqlParameter sends. A 60-character
			// Name is sent as its first 50 characters rather than raising an error. The same rule
			// applies to every NVarChar and VarChar parameter below, each with its own limit.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@LastModified", SqlDbType.DateTime, 8, "LastModified"));
			// VarChar sends non-Unicode text, so characters outside the server's code page are
			// converted on the way in. The limit here is 1024 characters.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IPAddress", SqlDbType.VarChar, 1024, "IPAddress"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IPPort", SqlDbType.Int, 4, "IPPort"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKAuditHoldingCallsAfterXXSecs", SqlDbType.Int, 4, "FKAuditHoldingCallsAfterXXSecs"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKAuditPrimeLineCallsAfterXXSecs", SqlDbType.Int, 4, "FKAuditPrimeLineCallsAfterXXSecs"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKAuditSecondaryLineCallsAfterXXSecs", SqlDbType.Int, 4, "FKAuditSecondaryLineCallsAfterXXSecs"));
			// A DBNull in the row is sent as SQL NULL for this Bit parameter and for the others. A
			// C# true or false is stored as 1 or 0.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IgnoreAllAgentSecondaryLines", SqlDbType.Bit, 1, "IgnoreAllAgentSecondaryLines"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKNodeType", SqlDbType.Int, 4, "FKNodeType"));
			// Guid columns map to UniqueIdentifier. An empty DataRow cell arrives as DBNull and is
			// written as NULL, not as an all-zero Guid.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKComputerName", SqlDbType.UniqueIdentifier, 16, "FKComputerName"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@DateAssigned", SqlDbType.DateTime, 8, "DateAssigned"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CallCosting_DefaultCarrierPlanID", SqlDbType.UniqueIdentifier, 16, "CallCosting_DefaultCarrierPlanID"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@BindToThisIPOnly", SqlDbType.Bit, 1, "BindToThisIPOnly"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKClusterName", SqlDbType.UniqueIdentifier, 16, "FKClusterName"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKFailOver", SqlDbType.UniqueIdentifier, 16, "FKFailOver"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@MediaServerController", SqlDbType.Int, 4, "MediaServerController"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@UserName", SqlDbType.NVarChar, 50, "UserName"));
			// The value is sent as it sits in the DataRow, up to 255 characters, with no
			// transformation in this method. Whatever form the caller stores is the form written
			// to the table.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Password", SqlDbType.NVarChar, 255, "Password"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@DefaultCOR", SqlDbType.Int, 4, "DefaultCOR"));
			// PrefixDigits and PostfixDigits are VarChar, not NVarChar, so they are sent as
			// single-byte text capped at 50 characters each.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@PrefixDigits", SqlDbType.VarChar, 50, "PrefixDigits"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@PostfixDigits", SqlDbType.VarChar, 50, "PostfixDigits"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FkCountry", SqlDbType.UniqueIdentifier, 16, "FkCountry"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FkAreaCode", SqlDbType.UniqueIdentifier, 16, "FkAreaCode"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@MinimumDigits", SqlDbType.Int, 4, "MinimumDigits"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@MaximumDigits", SqlDbType.Int, 4, "MaximumDigits"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsLicensedForVoice", SqlDbType.Bit, 1, "IsLicensedForVoice"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsLicensedForCallAccounting", SqlDbType.Bit, 1, "IsLicensedForCallAccounting"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CallRecorderType", SqlDbType.NVarChar, 100, "CallRecorderType"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@AgentRingingStateTime", SqlDbType.Int, 4, "AgentRingingStateTime"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@OutboundDialingPrefix", SqlDbType.NVarChar, 25, "OutboundDialingPrefix"));
			// At 4000 characters this is the largest NVarChar limit here. Longer values are cut to
			// 4000 when sent.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CallRecorderConnectionInfo", SqlDbType.NVarChar, 4000, "CallRecorderConnectionInfo"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SilentMonitor", SqlDbType.NVarChar, 10, "SilentMonitor"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsHistorical", SqlDbType.Bit, 1, "IsHistorical"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@MisyncSkipSync", SqlDbType.Bit, 1, "MisyncSkipSync"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@MisyncLastSyncTime", SqlDbType.DateTime, 8, "MisyncLastSyncTime"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@EnabledForAlarms", SqlDbType.Bit, 1, "EnabledForAlarms"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@AllowAgentPreview", SqlDbType.Bit, 1, "AllowAgentPreview"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ReplyTemplateLocation", SqlDbType.NVarChar, 600, "ReplyTemplateLocation"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@DataAlarmTimeOutMinutes", SqlDbType.Int, 4, "DataAlarmTimeOutMinutes"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSchedule", SqlDbType.UniqueIdentifier, 16, "FKSchedule"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsTraceReportingEnabled", SqlDbType.Bit, 1, "IsTraceReportingEnabled"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Is24HourEnabled", SqlDbType.Bit, 1, "Is24HourEnabled"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@MkbDndStartOnlyAfterCallIsOver", SqlDbType.Bit, 1, "MkbDndStartOnlyAfterCallIsOver"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@DoCreditNonAnsOutboundCalls", SqlDbType.Bit, 1, "DoCreditNonAnsOutboundCalls"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@RingtoneAudioFile", SqlDbType.NVarChar, 255, "RingtoneAudioFile"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKInboundRoutingWorkflow", SqlDbType.UniqueIdentifier, 16, "FKInboundRoutingWorkflow"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKOutboundRoutingWorkflow", SqlDbType.UniqueIdentifier, 16, "FKOutboundRoutingWorkflow"));
			// SubnetMask is VarChar with a 250-character cap, unlike the Unicode string columns
			// around it.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SubnetMask", SqlDbType.VarChar, 250, "SubnetMask"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKAgentGreetingWorkflow", SqlDbType.UniqueIdentifier, 16, "FKAgentGreetingWorkflow"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@MediaState", SqlDbType.Int, 4, "MediaState"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKMusicOnHoldPlaylist", SqlDbType.UniqueIdentifier, 16, "FKMusicOnHoldPlaylist"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKResponseRoutingWorkflow", SqlDbType.UniqueIdentifier, 16, "FKResponseRoutingWorkflow"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CloudlinkEnabled", SqlDbType.Bit, 1, "CloudlinkEnabled"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@EnableManualSummary", SqlDbType.Bit, 1, "EnableManualSummary"));
			// This is the last of the 64 insert parameters. Their names must match the @
			// placeholders in the batch text exactly, or SQL Server reports an undeclared variable
			// when the batch runs. Any column added to the SELECT list must also be added to both
			// halves of this batch and to this list.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@EnableMaintenanceSummary", SqlDbType.Bit, 1, "EnableMaintenanceSummary"));

			// DataAdapter.Update sends rows in the Modified state here. The batch uses the same IF
			// EXISTS/UPDATE/ELSE INSERT shape as the insert command. A modified row whose Pkey has
			// since been deleted from the table is inserted again, rather than updating zero rows
			// and raising a DBConcurrencyException. Rows are matched by Pkey alone, with no
			// original-value comparison, so whatever another writer stored in the other columns is
			// replaced by this row's current values.
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Node] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Node] SET [NodeID] = @NodeID, [Name] = @Name, [LastModified] = @LastModified, [IPAddress] = @IPAddress, [IPPort] = @IPPort, [FKAuditHoldingCallsAfterXXSecs] = @FKAuditHoldingCallsAfterXXSecs, [FKAuditPrimeLineCallsAfterXXSecs] = @FKAuditPrimeLineCallsAfterXXSecs, [FKAuditSecondaryLineCallsAfterXXSecs] = @FKAuditSecondaryLineCallsAfterXXSecs, [IgnoreAllAgentSecondaryLines] = @IgnoreAllAgentSecondaryLines, [FKNodeType] = @FKNodeType, [FKSite] = @FKSite, [FKComputerName] = @FKComputerName, [DateAssigned] = @DateAssigned, [CallCosting_DefaultCarrierPlanID] = @CallCosting_DefaultCarrierPlanID, [BindToThisIPOnly] = @BindToThisIPOnly, [FKClusterName] = @FKClusterName, [FKFailOver] = @FKFailOver, [MediaServerController] = @MediaServerController, [UserName] = @UserName, [Password] = @Password, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [DefaultCOR] = @DefaultCOR, [PrefixDigits] = @PrefixDigits, [PostfixDigits] = @PostfixDigits, [FkCountry] = @FkCountry, [FkAreaCode] = @FkAreaCode, [MinimumDigits] = @MinimumDigits, [MaximumDigits] = @MaximumDigits, [IsLicensedForVoice] = @IsLicensedForVoice, [IsLicensedForCallAccounting] = @IsLicensedForCallAccounting, [CallRecorderType] = @CallRecorderType, [AgentRingingStateTime] = @AgentRingingStateTime, [OutboundDialingPrefix] = @OutboundDialingPrefix, [CallRecorderConnectionInfo] = @CallRecorderConnectionInfo, [SilentMonitor] = @SilentMonitor, [IsHistorical] = @IsHistorical, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [MisyncSkipSync] = @MisyncSkipSync, [MisyncLastSyncTime] = @MisyncLastSyncTime, [EnabledForAlarms] = @EnabledForAlarms, [AllowAgentPreview] = @AllowAgentPreview, [ReplyTemplateLocation] = @ReplyTemplateLocation, [DataAlarmTimeOutMinutes] = @DataAlarmTimeOutMinutes, [FKSchedule] = @FKSchedule, [IsTraceReportingEnabled] = @IsTraceReportingEnabled, [Is24HourEnabled] = @Is24HourEnabled, [MkbDndStartOnlyAfterCallIsOver] = @MkbDndStartOnlyAfterCallIsOver, [DoCreditNonAnsOutboundCalls] = @DoCreditNonAnsOutboundCalls, [RingtoneAudioFile] = @RingtoneAudioFile, [FKInboundRoutingWorkflow] = @FKInboundRoutingWorkflow, [FKOutboundRoutingWorkflow] = @FKOutboundRoutingWorkflow, [SubnetMask] = @SubnetMask, [FKAgentGreetingWorkflow] = @FKAgentGreetingWorkflow, [MediaState] = @MediaState, [FKMusicOnHoldPlaylist] = @FKMusicOnHoldPlaylist, [FKResponseRoutingWorkflow] = @FKResponseRoutingWorkflow, [CloudlinkEnabled] = @CloudlinkEnabled, [EnableManualSummary] = @EnableManualSummary, [EnableMaintenanceSummary] = @EnableMaintenanceSummary WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Node] ([Pkey], [NodeID], [Name], [LastModified], [IPAddress], [IPPort], [FKAuditHoldingCallsAfterXXSecs], [FKAuditPrimeLineCallsAfterXXSecs], [FKAuditSecondaryLineCallsAfterXXSecs], [IgnoreAllAgentSecondaryLines], [FKNodeType], [FKSite], [FKComputerName], [DateAssigned], [CallCosting_DefaultCarrierPlanID], [BindToThisIPOnly], [FKClusterName], [FKFailOver], [MediaServerController], [UserName], [Password], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [DefaultCOR], [PrefixDigits], [PostfixDigits], [FkCountry], [FkAreaCode], [MinimumDigits], [MaximumDigits], [IsLicensedForVoice], [IsLicensedForCallAccounting], [CallRecorderType], [AgentRingingStateTime], [OutboundDialingPrefix], [CallRecorderConnectionInfo], [SilentMonitor], [IsHistorical], [CreatedByClientId], [ModifiedByClientId], [MisyncSkipSync], [MisyncLastSyncTime], [EnabledForAlarms], [AllowAgentPreview], [ReplyTemplateLocation], [DataAlarmTimeOutMinutes], [FKSchedule], [IsTraceReportingEnabled], [Is24HourEnabled], [MkbDndStartOnlyAfterCallIsOver], [DoCreditNonAnsOutboundCalls], [RingtoneAudioFile], [FKInboundRoutingWorkflow], [FKOutboundRoutingWorkflow], [SubnetMask], [FKAgentGreetingWorkflow], [MediaState], [FKMusicOnHoldPlaylist], [FKResponseRoutingWorkflow], [CloudlinkEnabled], [EnableManualSummary], [EnableMaintenanceSummary]) VALUES (@Pkey, @NodeID, @Name, @LastModified, @IPAddress, @IPPort, @FKAuditHoldingCallsAfterXXSecs, @FKAuditPrimeLineCallsAfterXXSecs, @FKAuditSecondaryLineCallsAfterXXSecs, @IgnoreAllAgentSecondaryLines, @FKNodeType, @FKSite, @FKComputerName, @DateAssigned, @CallCosting_DefaultCarrierPlanID, @BindToThisIPOnly, @FKClusterName, @FKFailOver, @MediaServerController, @UserName, @Password, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @DefaultCOR, @PrefixDigits, @PostfixDigits, @FkCountry, @FkAreaCode, @MinimumDigits, @MaximumDigits, @IsLicensedForVoice, @IsLicensedForCallAccounting, @CallRecorderType, @AgentRingingStateTime, @OutboundDialingPrefix, @CallRecorderConnectionInfo, @SilentMonitor, @IsHistorical, @CreatedByClientId, @ModifiedByClientId, @MisyncSkipSync, @MisyncLastSyncTime, @EnabledForAlarms, @AllowAgentPreview, @ReplyTemplateLocation, @DataAlarmTimeOutMinutes, @FKSchedule, @IsTraceReportingEnabled, @Is24HourEnabled, @MkbDndStartOnlyAfterCallIsOver, @DoCreditNonAnsOutboundCalls, @RingtoneAudioFile, @FKInboundRoutingWorkflow, @FKOutboundRoutingWorkflow, @SubnetMask, @FKAgentGreetingWorkflow, @MediaState, @FKMusicOnHoldPlaylist, @FKResponseRoutingWorkflow, @CloudlinkEnabled, @EnableManualSummary, @EnableMaintenanceSummary);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			// Uses the same transaction as the insert command, so a single Update call that mixes
			// added and modified rows commits or rolls back with the caller's transaction.
			adapter.UpdateCommand.Transaction = transaction;
			// Pkey is read from the row's Current version, like every other parameter here.
			// Changing a row's Pkey in the DataTable therefore makes the batch look for the new
			// key: if that key is absent, a second row is inserted, and the row stored under the
			// old key is left as it was.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@NodeID", SqlDbType.Int, 4, "NodeID"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastModified", SqlDbType.DateTime, 8, "LastModified"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IPAddress", SqlDbType.VarChar, 1024, "IPAddress"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IPPort", SqlDbType.Int, 4, "IPPort"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKAuditHoldingCallsAfterXXSecs", SqlDbType.Int, 4, "FKAuditHoldingCallsAfterXXSecs"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKAuditPrimeLineCallsAfterXXSecs", SqlDbType.Int, 4, "FKAuditPrimeLineCallsAfterXXSecs"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKAuditSecondaryLineCallsAfterXXSecs", SqlDbType.Int, 4, "FKAuditSecondaryLineCallsAfterXXSecs"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IgnoreAllAgentSecondaryLines", SqlDbType.Bit, 1, "IgnoreAllAgentSecondaryLines"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKNodeType", SqlDbType.Int, 4, "FKNodeType"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKComputerName", SqlDbType.UniqueIdentifier, 16, "FKComputerName"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DateAssigned", SqlDbType.DateTime, 8, "DateAssigned"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CallCosting_DefaultCarrierPlanID", SqlDbType.UniqueIdentifier, 16, "CallCosting_DefaultCarrierPlanID"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@BindToThisIPOnly", SqlDbType.Bit, 1, "BindToThisIPOnly"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKClusterName", SqlDbType.UniqueIdentifier, 16, "FKClusterName"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKFailOver", SqlDbType.UniqueIdentifier, 16, "FKFailOver"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MediaServerController", SqlDbType.Int, 4, "MediaServerController"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@UserName", SqlDbType.NVarChar, 50, "UserName"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Password", SqlDbType.NVarChar, 255, "Password"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DefaultCOR", SqlDbType.Int, 4, "DefaultCOR"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@PrefixDigits", SqlDbType.VarChar, 50, "PrefixDigits"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@PostfixDigits", SqlDbType.VarChar, 50, "PostfixDigits"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FkCountry", SqlDbType.UniqueIdentifier, 16, "FkCountry"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FkAreaCode", SqlDbType.UniqueIdentifier, 16, "FkAreaCode"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MinimumDigits", SqlDbType.Int, 4, "MinimumDigits"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaximumDigits", SqlDbType.Int, 4, "MaximumDigits"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsLicensedForVoice", SqlDbType.Bit, 1, "IsLicensedForVoice"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsLicensedForCallAccounting", SqlDbType.Bit, 1, "IsLicensedForCallAccounting"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CallRecorderType", SqlDbType.NVarChar, 100, "CallRecorderType"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@AgentRingingStateTime", SqlDbType.Int, 4, "AgentRingingStateTime"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@OutboundDialingPrefix", SqlDbType.NVarChar, 25, "OutboundDialingPrefix"));
			// As on the insert side, values beyond 4000 characters are truncated when sent. The
			// insert and update limits must stay equal, or the same row would be stored
			// differently depending on its row state.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CallRecorderConnectionInfo", SqlDbType.NVarChar, 4000, "CallRecorderConnectionInfo"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SilentMonitor", SqlDbType.NVarChar, 10, "SilentMonitor"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsHistorical", SqlDbType.Bit, 1, "IsHistorical"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MisyncSkipSync", SqlDbType.Bit, 1, "MisyncSkipSync"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MisyncLastSyncTime", SqlDbType.DateTime, 8, "MisyncLastSyncTime"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@EnabledForAlarms", SqlDbType.Bit, 1, "EnabledForAlarms"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@AllowAgentPreview", SqlDbType.Bit, 1, "AllowAgentPreview"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ReplyTemplateLocation", SqlDbType.NVarChar, 600, "ReplyTemplateLocation"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DataAlarmTimeOutMinutes", SqlDbType.Int, 4, "DataAlarmTimeOutMinutes"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSchedule", SqlDbType.UniqueIdentifier, 16, "FKSchedule"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsTraceReportingEnabled", SqlDbType.Bit, 1, "IsTraceReportingEnabled"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Is24HourEnabled", SqlDbType.Bit, 1, "Is24HourEnabled"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MkbDndStartOnlyAfterCallIsOver", SqlDbType.Bit, 1, "MkbDndStartOnlyAfterCallIsOver"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DoCreditNonAnsOutboundCalls", SqlDbType.Bit, 1, "DoCreditNonAnsOutboundCalls"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RingtoneAudioFile", SqlDbType.NVarChar, 255, "RingtoneAudioFile"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKInboundRoutingWorkflow", SqlDbType.UniqueIdentifier, 16, "FKInboundRoutingWorkflow"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKOutboundRoutingWorkflow", SqlDbType.UniqueIdentifier, 16, "FKOutboundRoutingWorkflow"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SubnetMask", SqlDbType.VarChar, 250, "SubnetMask"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKAgentGreetingWorkflow", SqlDbType.UniqueIdentifier, 16, "FKAgentGreetingWorkflow"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MediaState", SqlDbType.Int, 4, "MediaState"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKMusicOnHoldPlaylist", SqlDbType.UniqueIdentifier, 16, "FKMusicOnHoldPlaylist"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKResponseRoutingWorkflow", SqlDbType.UniqueIdentifier, 16, "FKResponseRoutingWorkflow"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CloudlinkEnabled", SqlDbType.Bit, 1, "CloudlinkEnabled"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@EnableManualSummary", SqlDbType.Bit, 1, "EnableManualSummary"));
			// This list mirrors the insert list parameter for parameter. A change to a type, size
			// or source column on one side needs the same change on the other, because either
			// command can end up writing a given row.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@EnableMaintenanceSummary", SqlDbType.Bit, 1, "EnableMaintenanceSummary"));


			// Deleted rows are sent here one at a time. Unlike the other writes, this is not
			// guarded by IF EXISTS. If another writer has already removed the row, the DELETE
			// affects zero rows and DataAdapter.Update reports a DBConcurrencyException for it,
			// unless ContinueUpdateOnError is set.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Node] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			// Deletes run inside the caller's transaction too, so a rollback restores rows removed
			// during the same Update.
			adapter.DeleteCommand.Transaction = transaction;
			// Only the key is bound, since the WHERE clause needs nothing else. The value comes
			// from the deleted row's Pkey column, so rows must keep their Guid until Update runs.
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
		
			// The caller decides when to call Fill or Update and must keep the connection and
			// transaction valid until then. The commands hold references to them rather than
			// copies of their state.
			return adapter;
		}

	}
}
