/*
 * Builds a SqlDataAdapter that reads and writes the tblEnterpriseConfig_Enterprise table over one
 * connection and one transaction, both supplied by the caller. The select command loads every row
 * and every listed column. The insert and update commands carry the same upsert batch: it updates
 * the row whose Pkey matches and inserts the row when none does. The delete command removes rows
 * by Pkey. Each write parameter is bound by SourceColumn to the DataTable column of the same name.
 * A caller fills a DataTable with this adapter, edits its rows, then calls Update on the same
 * adapter to write Added, Modified and Deleted rows back. The column names in the SQL text and in
 * both parameter collections must stay in step.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using jaltaRen.Framework.Common;

namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{
		/// <summary>
		/// Each call returns a new adapter, so each caller owns its adapter and the four SqlCommand
		/// objects inside it; the connection and transaction stay with the caller. The connection
		/// is not opened here. Fill and Update open a closed connection and close it again
		/// afterwards, and they leave an open connection open. A caller working inside a
		/// transaction relies on the second case, because a local transaction exists only on an
		/// open connection. Passing null for transaction works only while the connection has no
		/// local transaction pending.
		/// </summary>
		public static SqlDataAdapter Get_tblEnterpriseConfig_EnterpriseAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			// The parameterless constructor leaves all four command slots null. Each slot is
			// filled on the next lines before any CommandText is assigned, because the assignments
			// further down reach through these properties and would throw NullReferenceException
			// on a null command.
			SqlDataAdapter dataAdapter = new SqlDataAdapter();
			// Fill executes SelectCommand and, with the default MissingSchemaAction of Add,
			// creates any DataTable columns it lacks from this result set. The write parameters
			// later depend on those DataTable column names.
			dataAdapter.SelectCommand = new SqlCommand();
			// Update chooses a command by row state. Added rows run InsertCommand, Modified rows
			// run UpdateCommand, Deleted rows run DeleteCommand, and Unchanged rows run nothing.
			// If a row needs a command that is null, Update throws, so all three write commands
			// are created here.
			dataAdapter.InsertCommand = new SqlCommand();
			// UpdateCommand gets the same SQL text as InsertCommand further down. It is still its
			// own SqlCommand, because each command needs its own Parameters collection, which is
			// filled separately after the text is assigned.
			dataAdapter.UpdateCommand = new SqlCommand();
			// DeleteCommand needs only the key. Its single parameter is added at the end of the
			// method.
			dataAdapter.DeleteCommand = new SqlCommand();
			// The select has no WHERE clause, so Fill loads the whole table. Under the default
			// table mapping, the column names returned here become DataTable column names, and the
			// write parameters below use exactly those names as SourceColumn. Renaming a column in
			// this list without renaming its SourceColumn strings cuts the link between a DataRow
			// value and its parameter. The text is split into fixed-width pieces joined with +,
			// and the splits fall inside identifiers, as in LicenseMaxOpenM + edia. When adding a
			// column, edit the joined text as a whole, not a single piece.
			dataAdapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [LastModified], [LicenseSerialNumber], [LicenseMaxVoice], " +
				"[LicenseMaxVoiceMiTAI], [LicenseMaxiQueue], [LicenseMaxEmail], [LicenseMaxOpenM" +
				"edia], [LicenseMaxMultiMediaAgents], [LicenseMaxKnowledgeBase], [LicenseMaxChat]" +
				", [LicenseMaxWebCollaboration], [LicenseMaintenanceExpires], [ServerIPAddress], " +
				"[ServerAlternateHTTPPort], [ServerIsUsingSSL], [Maintenace_StartStopSQL], [Maint" +
				"enance_StartStopIIS], [SuperAdvisorPort], [SuperAuditorPort], [Version], [ZipFil" +
				"esOlderThanXDays], [PurgeReportsOlderThanXDays], [DeleteConfigBackupFilesOlderTh" +
				"anXDays], [MaintMinutes], [IsDemo], [DemoExpires], [SiteKey], [IsLicensed], [Lic" +
				"enseMax6120Employees], [LicenseMaxCostAllocationEmployees], [LicenseMaxCostAlloc" +
				"ationMediaServers], [CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmout" +
				"AsTollFraud], [IsLicensedFor6125], [PurgeThreshold], [WarnThreshold], [PurgeBack" +
				"ThresholdMB], [PurgingEnabled], [ReclaimSQLMemoryAfterPurge], [IsLicensedForTraf" +
				"ficReporting], [IsLicensedForSubscriberModule], [AdminEmailAddress], [CorporateL" +
				"ogoURL], [PingPongProtectionMinutes], [ExchangeRouterOutboundPort], [ShowWarrant" +
				"yExpiredSystemMessage], [NumberOfTrafficTSpans], [NumberOfSubscriberExtns], [MiT" +
				"AIProxyServerPort], [SMTPServerAssociated], [EmailNotificationInterval], [EnableC" +
				"rticalAlaram], [EmployeePkey], [IsCollectedDigitDisplayOn], [IsScreenPopOn], [Scr" +
				"eenPopType], [CommandLineValue], [IsEmployeeIDAssociatedWithNewAgents], [IsEmploy" +
				"eeIDAssociatedWithExtensions], [IsValidationRunNightly], [IsLifeCycleReportsOn], " +
				"[CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [PurgeLifeCycleReportsOlde" +
				"rThanXDays], [AutoUpdateClientApps], [ScreenpopOnNonACDCalls], [CreatedByClientI" +
				"d], [ModifiedByClientId], [SyncStamp], [MisyncUpdateDeviceNames], [MisyncIsWrite" +
				"Enabled], [DeleteTrackingCleanupInDays], [MisyncWriteDeviceNames], [ActiveDirecto" +
				"rySyncPaths], [ScheduleSyncFrequency], [MisyncFKDefaultSite], [MisyncFKDefaultSec" +
				"urityRole], [UPiQEnabled], [VWMDefaultDestination], [VWMDefaultDestinationType], " +
				"[MisyncFKDefaultSchedule], [DisplayAccountCodesInCategories], [MediaDirectory], [" +
				"ForcedLogin], [EnableQueueResiliency], [LimitAgentScope], [GlobalResilientDN], [F" +
				"ailureAttemptsToActivateQueueResiliency], [Language], [UseSiteBasedSecurity], [Pu" +
				"rgeCDRDataOlderThanXDays], [ExternalIP], [PurgeIVRDataOlderThanXDays], [DisableLd" +
				"apSearching], [IsSmartSuggestionsEnabled], [AuthenticationType], [MaxAlarmsPerSup" +
				"ervisor], [MaxAlarmsPerSystem], [EnableDataAnalytics], [EnableDataAnalyticsManual" +
				"Summary], [EnableDataAnalyticsNightlySummary], [EnableDataAnalyticsKeepCallEvents]" +
				", [PurgeConsolidatedReportingFactsData], [PurgeConsolidatedReportingTraceData], [" +
				"EnableSmsSupportForVoiceContacts], [NotifyAgentsWhenSilentMonitored] FROM tblEnte" +
				"rpriseConfig_Enterprise";

			// CommandType.Text makes SqlClient send this string as a batch of SQL. With
			// StoredProcedure the string would instead be taken as the name of a procedure to
			// call.
			dataAdapter.SelectCommand.CommandType = CommandType.Text;
			// All four commands are bound to this same connection object, so Fill and every write
			// from Update run in one session. That is what lets the writes share the caller's
			// transaction and see its uncommitted changes.
			dataAdapter.SelectCommand.Connection = connection;
			// SqlClient refuses to run a command whose Transaction does not match the local
			// transaction pending on its connection; it throws InvalidOperationException. For that
			// reason the same transaction value is set on all four commands. If any command were
			// left without it while a transaction is open, that command would throw as soon as
			// Fill or Update reached it.
			dataAdapter.SelectCommand.Transaction = transaction;

			// Although this is the InsertCommand, its text is an upsert. IF EXISTS looks for a row
			// with the same Pkey; when one is found the full UPDATE runs, otherwise the INSERT. An
			// Added DataRow whose Pkey is already stored therefore overwrites that stored row
			// instead of failing. The rows-affected count that Update checks includes only the
			// UPDATE or INSERT, not the EXISTS probe. When Pkey identifies a single stored row,
			// either branch reports one row, so Update sees success. Every column except Pkey
			// appears in the SET list, and every column, Pkey included, appears in the INSERT
			// lists.
			dataAdapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Enterprise] WHERE [Pkey]" +
				" = @Pkey) UPDATE [tblEnterpriseConfig_Enterprise] SET [Name] = @Name, [LastModif" +
				"ied] = @LastModified, [LicenseSerialNumber] = @LicenseSerialNumber, [LicenseMaxV" +
				"oice] = @LicenseMaxVoice, [LicenseMaxVoiceMiTAI] = @LicenseMaxVoiceMiTAI, [Licens" +
				"eMaxiQueue] = @LicenseMaxiQueue, [LicenseMaxEmail] = @LicenseMaxEmail, [LicenseMax" +
				"OpenMedia] = @LicenseMaxOpenMedia, [LicenseMaxMultiMediaAgents] = @LicenseMaxMult" +
				"iMediaAgents, [LicenseMaxKnowledgeBase] = @LicenseMaxKnowledgeBase, [LicenseMaxCh" +
				"at] = @LicenseMaxChat, [LicenseMaxWebCollaboration] = @LicenseMaxWebCollaboration" +
				", [LicenseMaintenanceExpires] = @LicenseMaintenanceExpires, [ServerIPAddress] = @" +
				"ServerIPAddress, [ServerAlternateHTTPPort] = @ServerAlternateHTTPPort, [ServerIsU" +
				"singSSL] = @ServerIsUsingSSL, [Maintenace_StartStopSQL] = @Maintenace_StartStopSQ" +
				"L, [Maintenance_StartStopIIS] = @Maintenance_StartStopIIS, [SuperAdvisorPort] = @" +
				"SuperAdvisorPort, [SuperAuditorPort] = @SuperAuditorPort, [Version] = @Version, [" +
				"ZipFilesOlderThanXDays] = @ZipFilesOlderThanXDays, [PurgeReportsOlderThanXDays] =" +
				" @PurgeReportsOlderThanXDays, [DeleteConfigBackupFilesOlderThanXDays] = @DeleteCon" +
				"figBackupFilesOlderThanXDays, [MaintMinutes] = @MaintMinutes, [IsDemo] = @IsDemo," +
				" [DemoExpires] = @DemoExpires, [SiteKey] = @SiteKey, [IsLicensed] = @IsLicensed, " +
				"[LicenseMax6120Employees] = @LicenseMax6120Employees, [LicenseMaxCostAllocationEmp" +
				"loyees] = @LicenseMaxCostAllocationEmployees, [LicenseMaxCostAllocationMediaServer" +
				"s] = @LicenseMaxCostAllocationMediaServers, [CallCosting_ClassifyIndividualCallsCo" +
				"stingMoreThanThisAmoutAsTollFraud] = @CallCosting_ClassifyIndividualCallsCostingMo" +
				"reThanThisAmoutAsTollFraud, [IsLicensedFor6125] = @IsLicensedFor6125, [PurgeThresh" +
				"old] = @PurgeThreshold, [WarnThreshold] = @WarnThreshold, [PurgeBackThresholdMB] =" +
				" @PurgeBackThresholdMB, [PurgingEnabled] = @PurgingEnabled, [ReclaimSQLMemoryAfter" +
				"Purge] = @ReclaimSQLMemoryAfterPurge, [IsLicensedForTrafficReporting] = @IsLicensed" +
				"ForTrafficReporting, [IsLicensedForSubscriberModule] = @IsLicensedForSubscriberMod" +
				"ule, [AdminEmailAddress] = @AdminEmailAddress, [CorporateLogoURL] = @CorporateLogo" +
				"URL, [PingPongProtectionMinutes] = @PingPongProtectionMinutes, [ExchangeRouterOutb" +
				"oundPort] = @ExchangeRouterOutboundPort, [ShowWarrantyExpiredSystemMessage] = @Sho" +
				"wWarrantyExpiredSystemMessage, [NumberOfTrafficTSpans] = @NumberOfTrafficTSpans, [" +
				"NumberOfSubscriberExtns] = @NumberOfSubscriberExtns, [MiTAIProxyServerPort] = @MiT" +
				"AIProxyServerPort, [SMTPServerAssociated] = @SMTPServerAssociated, [EmailNotification" +
				"Interval] = @EmailNotificationInterval, [EnableCrticalAlaram] = @EnableCrticalAlara" +
				"m, [EmployeePkey] = @EmployeePkey, [IsCollectedDigitDisplayOn] = @IsCollectedDigitD" +
				"isplayOn, [IsScreenPopOn] = @IsScreenPopOn, [ScreenPopType] = @ScreenPopType, [Comm" +
				"andLineValue] = @CommandLineValue, [IsEmployeeIDAssociatedWithNewAgents] = @IsEmplo" +
				"yeeIDAssociatedWithNewAgents, [IsEmployeeIDAssociatedWithExtensions] = @IsEmployeeI" +
				"DAssociatedWithExtensions, [IsValidationRunNightly] = @IsValidationRunNightly, [IsL" +
				"ifeCycleReportsOn] = @IsLifeCycleReportsOn, [CreatedOn] = @CreatedOn, [CreatedBy] " +
				"= @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [PurgeLifeCy" +
				"cleReportsOlderThanXDays] = @PurgeLifeCycleReportsOlderThanXDays, [AutoUpdateClient" +
				"Apps] = @AutoUpdateClientApps, [ScreenpopOnNonACDCalls] = @ScreenpopOnNonACDCalls, " +
				"[CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientI" +
				"d, [SyncStamp] = @SyncStamp, [MisyncUpdateDeviceNames] = @MisyncUpdateDeviceNames, " +
				"[MisyncIsWriteEnabled] = @MisyncIsWriteEnabled, [DeleteTrackingCleanupInDays] = @De" +
				"leteTrackingCleanupInDays, [MisyncWriteDeviceNames] = @MisyncWriteDeviceNames, [Act" +
				"iveDirectorySyncPaths] = @ActiveDirectorySyncPaths, [ScheduleSyncFrequency] = @Sch" +
				"eduleSyncFrequency, [MisyncFKDefaultSite] = @MisyncFKDefaultSite, [MisyncFKDefaultS" +
				"ecurityRole] = @MisyncFKDefaultSecurityRole, [UPiQEnabled] = @UPiQEnabled, [VWMDefa" +
				"ultDestination] = @VWMDefaultDestination, [VWMDefaultDestinationType] = @VWMDefault" +
				"DestinationType, [MisyncFKDefaultSchedule] = @MisyncFKDefaultSchedule, [DisplayAcco" +
				"untCodesInCategories] = @DisplayAccountCodesInCategories, [MediaDirectory] = @Media" +
				"Directory, [ForcedLogin] = @ForcedLogin, [EnableQueueResiliency] = @EnableQueueResi" +
				"liency, [LimitAgentScope] = @LimitAgentScope, [GlobalResilientDN] = @GlobalResilien" +
				"tDN, [FailureAttemptsToActivateQueueResiliency] = @FailureAttemptsToActivateQueueRes" +
				"iliency, [Language] = @Language, [UseSiteBasedSecurity] = @UseSiteBasedSecurity, [P" +
				"urgeCDRDataOlderThanXDays] = @PurgeCDRDataOlderThanXDays, [ExternalIP] = @ExternalIP" +
				", [PurgeIVRDataOlderThanXDays] = @PurgeIVRDataOlderThanXDays, [DisableLdapSearching]" +
				" = @DisableLdapSearching, [IsSmartSuggestionsEnabled] = @IsSmartSuggestionsEnabled, " +
				"[AuthenticationType] = @AuthenticationType, [MaxAlarmsPerSupervisor] = @MaxAlarmsPe" +
				"rSupervisor, [MaxAlarmsPerSystem] = @MaxAlarmsPerSystem, [EnableDataAnalytics] = @E" +
				"nableDataAnalytics, [EnableDataAnalyticsManualSummary] = @EnableDataAnalyticsManual" +
				"Summary, [EnableDataAnalyticsNightlySummary] = @EnableDataAnalyticsNightlySummary, " +
				"[EnableDataAnalyticsKeepCallEvents] = @EnableDataAnalyticsKeepCallEvents, [PurgeCon" +
				"solidatedReportingFactsData] = @PurgeConsolidatedReportingFactsData, [PurgeConsolid" +
				"atedReportingTraceData] = @PurgeConsolidatedReportingTraceData, [EnableSmsSupportFo" +
				"rVoiceContacts] = @EnableSmsSupportForVoiceContacts, [NotifyAgentsWhenSilentMonitor" +
				"ed] = @NotifyAgentsWhenSilentMonitored WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblE" +
				"nterpriseConfig_Enterprise] ([Pkey], [Name], [LastModified], [LicenseSerialNumber]" +
				", [LicenseMaxVoice], [LicenseMaxVoiceMiTAI], [LicenseMaxiQueue], [LicenseMaxEmail], " +
				"[LicenseMaxOpenMedia], [LicenseMaxMultiMediaAgents], [LicenseMaxKnowledgeBase], [Lic" +
				"enseMaxChat], [LicenseMaxWebCollaboration], [LicenseMaintenanceExpires], [ServerIPA" +
				"ddress], [ServerAlternateHTTPPort], [ServerIsUsingSSL], [Maintenace_StartStopSQL], " +
				"[Maintenance_StartStopIIS], [SuperAdvisorPort], [SuperAuditorPort], [Version], [Zip" +
				"FilesOlderThanXDays], [PurgeReportsOlderThanXDays], [DeleteConfigBackupFilesOlderThan" +
				"XDays], [MaintMinutes], [IsDemo], [DemoExpires], [SiteKey], [IsLicensed], [LicenseMa" +
				"x6120Employees], [LicenseMaxCostAllocationEmployees], [LicenseMaxCostAllocationMedia" +
				"Servers], [CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud], [" +
				"IsLicensedFor6125], [PurgeThreshold], [WarnThreshold], [PurgeBackThresholdMB], [Purg" +
				"ingEnabled], [ReclaimSQLMemoryAfterPurge], [IsLicensedForTrafficReporting], [IsLicens" +
				"edForSubscriberModule], [AdminEmailAddress], [CorporateLogoURL], [PingPongProtection" +
				"Minutes], [ExchangeRouterOutboundPort], [ShowWarrantyExpiredSystemMessage], [NumberO" +
				"fTrafficTSpans], [NumberOfSubscriberExtns], [MiTAIProxyServerPort], [SMTPServerAssoc" +
				"iated], [EmailNotificationInterval], [EnableCrticalAlaram], [EmployeePkey], [IsCollec" +
				"tedDigitDisplayOn], [IsScreenPopOn], [ScreenPopType], [CommandLineValue], [IsEmployee" +
				"IDAssociatedWithNewAgents], [IsEmployeeIDAssociatedWithExtensions], [IsValidationRunN" +
				"ightly], [IsLifeCycleReportsOn], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy]" +
				", [PurgeLifeCycleReportsOlderThanXDays], [AutoUpdateClientApps], [ScreenpopOnNonACDCa" +
				"lls], [CreatedByClientId], [ModifiedByClientId], [SyncStamp], [MisyncUpdateDeviceName" +
				"s], [MisyncIsWriteEnabled], [DeleteTrackingCleanupInDays], [MisyncWriteDeviceNames], [" +
				"ActiveDirectorySyncPaths], [ScheduleSyncFrequency], [MisyncFKDefaultSite], [MisyncFKD" +
				"efaultSecurityRole], [UPiQEnabled], [VWMDefaultDestination], [VWMDefaultDestinationTy" +
				"pe], [MisyncFKDefaultSchedule], [DisplayAccountCodesInCategories], [MediaDirectory], [" +
				"ForcedLogin], [EnableQueueResiliency], [LimitAgentScope], [GlobalResilientDN], [Failur" +
				"eAttemptsToActivateQueueResiliency], [Language], [UseSiteBasedSecurity], [PurgeCDRData" +
				"OlderThanXDays], [ExternalIP], [PurgeIVRDataOlderThanXDays], [DisableLdapSearching], " +
				"[IsSmartSuggestionsEnabled], [AuthenticationType], [MaxAlarmsPerSupervisor], [MaxAlar" +
				"msPerSystem], [EnableDataAnalytics], [EnableDataAnalyticsManualSummary], [EnableDataA" +
				"nalyticsNightlySummary], [EnableDataAnalyticsKeepCallEvents], [PurgeConsolidatedRepor" +
				"tingFactsData], [PurgeConsolidatedReportingTraceData], [EnableSmsSupportForVoiceConta" +
				"cts], [NotifyAgentsWhenSilentMonitored]) VALUES (@Pkey, @Name, @LastModified, @License" +
				"SerialNumber, @LicenseMaxVoice, @LicenseMaxVoiceMiTAI, @LicenseMaxiQueue, @LicenseMax" +
				"Email, @LicenseMaxOpenMedia, @LicenseMaxMultiMediaAgents, @LicenseMaxKnowledgeBase, @" +
				"LicenseMaxChat, @LicenseMaxWebCollaboration, @LicenseMaintenanceExpires, @ServerIPAdd" +
				"ress, @ServerAlternateHTTPPort, @ServerIsUsingSSL, @Maintenace_StartStopSQL, @Maintena" +
				"nce_StartStopIIS, @SuperAdvisorPort, @SuperAuditorPort, @Version, @ZipFilesOlderThanX" +
				"Days, @PurgeReportsOlderThanXDays, @DeleteConfigBackupFilesOlderThanXDays, @MaintMinut" +
				"es, @IsDemo, @DemoExpires, @SiteKey, @IsLicensed, @LicenseMax6120Employees, @LicenseM" +
				"axCostAllocationEmployees, @LicenseMaxCostAllocationMediaServers, @CallCosting_Classif" +
				"yIndividualCallsCostingMoreThanThisAmoutAsTollFraud, @IsLicensedFor6125, @PurgeThreshol" +
				"d, @WarnThreshold, @PurgeBackThresholdMB, @PurgingEnabled, @ReclaimSQLMemoryAfterPurge" +
				", @IsLicensedForTrafficReporting, @IsLicensedForSubscriberModule, @AdminEmailAddress, @" +
				"CorporateLogoURL, @PingPongProtectionMinutes, @ExchangeRouterOutboundPort, @ShowWarrant" +
				"yExpiredSystemMessage, @NumberOfTrafficTSpans, @NumberOfSubscriberExtns, @MiTAIProxySer" +
				"verPort, @SMTPServerAssociated, @EmailNotificationInterval, @EnableCrticalAlaram, @Emplo" +
				"yeePkey, @IsCollectedDigitDisplayOn, @IsScreenPopOn, @ScreenPopType, @CommandLineValue, " +
				"@IsEmployeeIDAssociatedWithNewAgents, @IsEmployeeIDAssociatedWithExtensions, @IsValidati" +
				"onRunNightly, @IsLifeCycleReportsOn, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, " +
				"@PurgeLifeCycleReportsOlderThanXDays, @AutoUpdateClientApps, @ScreenpopOnNonACDCalls, @C" +
				"reatedByClientId, @ModifiedByClientId, @SyncStamp, @MisyncUpdateDeviceNames, @MisyncIsWr" +
				"iteEnabled, @DeleteTrackingCleanupInDays, @MisyncWriteDeviceNames, @ActiveDirectorySync" +
				"Paths, @ScheduleSyncFrequency, @MisyncFKDefaultSite, @MisyncFKDefaultSecurityRole, @UPiQ" +
				"Enabled, @VWMDefaultDestination, @VWMDefaultDestinationType, @MisyncFKDefaultSchedule, @" +
				"DisplayAccountCodesInCategories, @MediaDirectory, @ForcedLogin, @EnableQueueResiliency, @" +
				"LimitAgentScope, @GlobalResilientDN, @FailureAttemptsToActivateQueueResiliency, @Languag" +
				"e, @UseSiteBasedSecurity, @PurgeCDRDataOlderThanXDays, @ExternalIP, @PurgeIVRDataOlderTh" +
				"anXDays, @DisableLdapSearching, @IsSmartSuggestionsEnabled, @AuthenticationType, @MaxAla" +
				"rmsPerSupervisor, @MaxAlarmsPerSystem, @EnableDataAnalytics, @EnableDataAnalyticsManualS" +
				"ummary, @EnableDataAnalyticsNightlySummary, @EnableDataAnalyticsKeepCallEvents, @PurgeCon" +
				"solidatedReportingFactsData, @PurgeConsolidatedReportingTraceData, @EnableSmsSupportForVoiceC" +
				"ontacts, @NotifyAgentsWhenSilentMonitored);";

			// Example: an Added DataRow whose Pkey matches a stored row takes the UPDATE branch.
			// Every other column of the stored row, CreatedOn and CreatedBy included, is replaced
			// with the DataRow's values. If no stored row matches, the same DataRow is inserted.
			// Because the INSERT names every column explicitly, a column left as DBNull in the
			// DataRow becomes NULL in the table rather than taking a database default. Values
			// arrive as typed parameters, never spliced into the text, so a quote character inside
			// Name is stored as text and does not end a string literal.
			dataAdapter.InsertCommand.CommandType = CommandType.Text;
			dataAdapter.InsertCommand.Connection = connection;
			dataAdapter.InsertCommand.Transaction = transaction;
			// Each parameter uses the (name, type, size, sourceColumn) constructor. Before running
			// the command, the adapter copies the value of sourceColumn from the DataRow into the
			// parameter; for an insert it reads the row's current version. For UniqueIdentifier,
			// the 16 is the byte length of a Guid and does not change what is sent. If Pkey is
			// DBNull, the comparison Pkey = NULL in IF EXISTS is never true, so the INSERT branch
			// runs with a NULL key.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// For variable-length string types, the size caps how much of the value is sent. A
			// 60-character Name goes to the server as its first 50 characters, and the client
			// raises no error. NVarChar sends the text as Unicode, so characters outside any
			// single code page reach the column unchanged.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			// SqlDbType.DateTime maps to the SQL datetime type, whose range and precision are
			// narrower than those of System.DateTime. DateTime.MinValue, the value of an unset
			// DateTime, falls outside that range, and the command fails with a SqlDateTime
			// overflow before it reaches the server. Sub-millisecond parts are rounded to
			// datetime's coarser steps. The 8 is the byte size of the type and does not limit the
			// value.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@LastModified", SqlDbType.DateTime, 8, "LastModified"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@LicenseSerialNumber", SqlDbType.NVarChar, 50, "LicenseSerialNumber"));
			// Int parameters are sent as 32-bit integers. If the DataRow column holds a wider
			// value, for example a long above 2147483647, converting it for the parameter fails
			// and the command does not run. The 4 is the byte width of int and does not limit the
			// value.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@LicenseMaxVoice", SqlDbType.Int, 4, "LicenseMaxVoice"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@LicenseMaxVoiceMiTAI", SqlDbType.Int, 4, "LicenseMaxVoiceMiTAI"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@LicenseMaxiQueue", SqlDbType.Int, 4, "LicenseMaxiQueue"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@LicenseMaxEmail", SqlDbType.Int, 4, "LicenseMaxEmail"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@LicenseMaxOpenMedia", SqlDbType.Int, 4, "LicenseMaxOpenMedia"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@LicenseMaxMultiMediaAgents", SqlDbType.Int, 4, "LicenseMaxMultiMediaAgents"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@LicenseMaxKnowledgeBase", SqlDbType.Int, 4, "LicenseMaxKnowledgeBase"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@LicenseMaxChat", SqlDbType.Int, 4, "LicenseMaxChat"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@LicenseMaxWebCollaboration", SqlDbType.Int, 4, "LicenseMaxWebCollaboration"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@LicenseMaintenanceExpires", SqlDbType.DateTime, 8, "LicenseMaintenanceExpires"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ServerIPAddress", SqlDbType.NVarChar, 255, "ServerIPAddress"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ServerAlternateHTTPPort", SqlDbType.Int, 4, "ServerAlternateHTTPPort"));
			// Bit parameters send a Boolean as 1 or 0 and DBNull as NULL. For fixed-width types
			// such as this one, the size argument has no effect on the value.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ServerIsUsingSSL", SqlDbType.Bit, 1, "ServerIsUsingSSL"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Maintenace_StartStopSQL", SqlDbType.Bit, 1, "Maintenace_StartStopSQL"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Maintenance_StartStopIIS", SqlDbType.Bit, 1, "Maintenance_StartStopIIS"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@SuperAdvisorPort", SqlDbType.Int, 4, "SuperAdvisorPort"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@SuperAuditorPort", SqlDbType.Int, 4, "SuperAuditorPort"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Version", SqlDbType.NVarChar, 255, "Version"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ZipFilesOlderThanXDays", SqlDbType.Int, 4, "ZipFilesOlderThanXDays"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@PurgeReportsOlderThanXDays", SqlDbType.Int, 4, "PurgeReportsOlderThanXDays"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@DeleteConfigBackupFilesOlderThanXDays", SqlDbType.Int, 4, "DeleteConfigBackupFilesOlderThanXDays"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MaintMinutes", SqlDbType.Int, 4, "MaintMinutes"));
			// IsDemo is bound as Int rather than Bit, and so is IsLicensed below. Whatever integer
			// the DataRow holds is therefore written unchanged, not reduced to 0 or 1 the way the
			// Bit flags are. Keep each parameter's type in step with its table column rather than
			// with the other Is-prefixed flags.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsDemo", SqlDbType.Int, 4, "IsDemo"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@DemoExpires", SqlDbType.DateTime, 8, "DemoExpires"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@SiteKey", SqlDbType.NVarChar, 50, "SiteKey"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsLicensed", SqlDbType.Int, 4, "IsLicensed"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@LicenseMax6120Employees", SqlDbType.Int, 4, "LicenseMax6120Employees"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@LicenseMaxCostAllocationEmployees", SqlDbType.Int, 4, "LicenseMaxCostAllocationEmployees"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@LicenseMaxCostAllocationMediaServers", SqlDbType.Int, 4, "LicenseMaxCostAllocationMediaServers"));
			// SqlDbType.Money maps to the SQL money type, which keeps four decimal places. A
			// decimal with more places, such as 12.34567, is stored with four. The parameter is
			// matched to its placeholders by its full name, so the SET list, the INSERT column
			// list and the VALUES list must all spell it the same way.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud", SqlDbType.Money, 8, "CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsLicensedFor6125", SqlDbType.Bit, 1, "IsLicensedFor6125"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@PurgeThreshold", SqlDbType.Int, 4, "PurgeThreshold"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@WarnThreshold", SqlDbType.Int, 4, "WarnThreshold"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@PurgeBackThresholdMB", SqlDbType.Int, 4, "PurgeBackThresholdMB"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@PurgingEnabled", SqlDbType.Bit, 1, "PurgingEnabled"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ReclaimSQLMemoryAfterPurge", SqlDbType.Bit, 1, "ReclaimSQLMemoryAfterPurge"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsLicensedForTrafficReporting", SqlDbType.Bit, 1, "IsLicensedForTrafficReporting"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsLicensedForSubscriberModule", SqlDbType.Bit, 1, "IsLicensedForSubscriberModule"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AdminEmailAddress", SqlDbType.NVarChar, 255, "AdminEmailAddress"));
			// String sizes differ from column to column: 25, 50, 100, 200, 255 and 512 appear in
			// this list. Each size is the cap on what is sent for that column, so a longer value
			// is cut to that many characters with no error. Keep each size in step with the table
			// column it feeds, in both parameter collections.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CorporateLogoURL", SqlDbType.NVarChar, 512, "CorporateLogoURL"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@PingPongProtectionMinutes", SqlDbType.Int, 4, "PingPongProtectionMinutes"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ExchangeRouterOutboundPort", SqlDbType.Int, 4, "ExchangeRouterOutboundPort"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ShowWarrantyExpiredSystemMessage", SqlDbType.Bit, 1, "ShowWarrantyExpiredSystemMessage"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@NumberOfTrafficTSpans", SqlDbType.Int, 4, "NumberOfTrafficTSpans"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@NumberOfSubscriberExtns", SqlDbType.Int, 4, "NumberOfSubscriberExtns"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MiTAIProxyServerPort", SqlDbType.Int, 4, "MiTAIProxyServerPort"));
			// UniqueIdentifier columns such as this one take a Guid value or DBNull, and DBNull is
			// written as NULL. The batch does not check that the Guid refers to anything; only
			// constraints in the database itself could reject it.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@SMTPServerAssociated", SqlDbType.UniqueIdentifier, 16, "SMTPServerAssociated"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@EmailNotificationInterval", SqlDbType.Int, 4, "EmailNotificationInterval"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@EnableCrticalAlaram", SqlDbType.Bit, 1, "EnableCrticalAlaram"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@EmployeePkey", SqlDbType.UniqueIdentifier, 16, "EmployeePkey"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsCollectedDigitDisplayOn", SqlDbType.Bit, 1, "IsCollectedDigitDisplayOn"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsScreenPopOn", SqlDbType.Bit, 1, "IsScreenPopOn"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ScreenPopType", SqlDbType.Int, 4, "ScreenPopType"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CommandLineValue", SqlDbType.NVarChar, 255, "CommandLineValue"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsEmployeeIDAssociatedWithNewAgents", SqlDbType.Bit, 1, "IsEmployeeIDAssociatedWithNewAgents"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsEmployeeIDAssociatedWithExtensions", SqlDbType.Bit, 1, "IsEmployeeIDAssociatedWithExtensions"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsValidationRunNightly", SqlDbType.Bit, 1, "IsValidationRunNightly"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsLifeCycleReportsOn", SqlDbType.Bit, 1, "IsLifeCycleReportsOn"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@PurgeLifeCycleReportsOlderThanXDays", SqlDbType.Int, 4, "PurgeLifeCycleReportsOlderThanXDays"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AutoUpdateClientApps", SqlDbType.Bit, 1, "AutoUpdateClientApps"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ScreenpopOnNonACDCalls", SqlDbType.Bit, 1, "ScreenpopOnNonACDCalls"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@SyncStamp", SqlDbType.UniqueIdentifier, 16, "SyncStamp"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MisyncUpdateDeviceNames", SqlDbType.Bit, 1, "MisyncUpdateDeviceNames"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MisyncIsWriteEnabled", SqlDbType.Bit, 1, "MisyncIsWriteEnabled"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@DeleteTrackingCleanupInDays", SqlDbType.Int, 4, "DeleteTrackingCleanupInDays"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MisyncWriteDeviceNames", SqlDbType.Bit, 1, "MisyncWriteDeviceNames"));
			// NText is sent with size 1073741823, the largest number of characters an ntext value
			// can hold, so the parameter size never cuts ActiveDirectorySyncPaths short. SQL
			// Server cannot compare ntext values with =, but the batch only assigns this column
			// and never filters on it, so that restriction does not affect these statements.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ActiveDirectorySyncPaths", SqlDbType.NText, 1073741823, "ActiveDirectorySyncPaths"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ScheduleSyncFrequency", SqlDbType.NVarChar, 25, "ScheduleSyncFrequency"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MisyncFKDefaultSite", SqlDbType.UniqueIdentifier, 16, "MisyncFKDefaultSite"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MisyncFKDefaultSecurityRole", SqlDbType.UniqueIdentifier, 16, "MisyncFKDefaultSecurityRole"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@UPiQEnabled", SqlDbType.Bit, 1, "UPiQEnabled"));
			// VWMDefaultDestination, Language and ExternalIP are bound as VarChar rather than
			// NVarChar, so their values reach the server as non-Unicode text. Characters outside
			// the code page of the column's collation can be replaced on the way in, unlike the
			// NVarChar columns, which keep them.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@VWMDefaultDestination", SqlDbType.VarChar, 255, "VWMDefaultDestination"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@VWMDefaultDestinationType", SqlDbType.Int, 4, "VWMDefaultDestinationType"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MisyncFKDefaultSchedule", SqlDbType.UniqueIdentifier, 16, "MisyncFKDefaultSchedule"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@DisplayAccountCodesInCategories", SqlDbType.Bit, 1, "DisplayAccountCodesInCategories"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MediaDirectory", SqlDbType.NVarChar, 100, "MediaDirectory"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ForcedLogin", SqlDbType.Bit, 1, "ForcedLogin"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@EnableQueueResiliency", SqlDbType.Bit, 1, "EnableQueueResiliency"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@LimitAgentScope", SqlDbType.Bit, 1, "LimitAgentScope"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@GlobalResilientDN", SqlDbType.NVarChar, 200, "GlobalResilientDN"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FailureAttemptsToActivateQueueResiliency", SqlDbType.Int, 4, "FailureAttemptsToActivateQueueResiliency"));
			// With a size of 5, a longer Language value is cut to its first five characters before
			// it is sent. For example, a 7-character value arrives as its first 5 characters.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Language", SqlDbType.VarChar, 5, "Language"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@UseSiteBasedSecurity", SqlDbType.Bit, 1, "UseSiteBasedSecurity"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@PurgeCDRDataOlderThanXDays", SqlDbType.Int, 4, "PurgeCDRDataOlderThanXDays"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ExternalIP", SqlDbType.VarChar, 255, "ExternalIP"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@PurgeIVRDataOlderThanXDays", SqlDbType.Int, 4, "PurgeIVRDataOlderThanXDays"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@DisableLdapSearching", SqlDbType.Bit, 1, "DisableLdapSearching"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsSmartSuggestionsEnabled", SqlDbType.Bit, 1, "IsSmartSuggestionsEnabled"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AuthenticationType", SqlDbType.Int, 4, "AuthenticationType"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MaxAlarmsPerSupervisor", SqlDbType.Int, 4, "MaxAlarmsPerSupervisor"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MaxAlarmsPerSystem", SqlDbType.Int, 4, "MaxAlarmsPerSystem"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@EnableDataAnalytics", SqlDbType.Bit, 1, "EnableDataAnalytics"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@EnableDataAnalyticsManualSummary", SqlDbType.Bit, 1, "EnableDataAnalyticsManualSummary"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@EnableDataAnalyticsNightlySummary", SqlDbType.Bit, 1, "EnableDataAnalyticsNightlySummary"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@EnableDataAnalyticsKeepCallEvents", SqlDbType.Bit, 1, "EnableDataAnalyticsKeepCallEvents"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@PurgeConsolidatedReportingFactsData", SqlDbType.Int, 4, "PurgeConsolidatedReportingFactsData"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@PurgeConsolidatedReportingTraceData", SqlDbType.Int, 4, "PurgeConsolidatedReportingTraceData"));
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@EnableSmsSupportForVoiceContacts", SqlDbType.Bit, 1, "EnableSmsSupportForVoiceContacts"));
			// The parameter list ends with the same column as the SQL text. If a column is added
			// to the text without a matching parameter, SQL Server rejects the whole batch because
			// a variable is not declared. A parameter with no placeholder in the text is sent but
			// ignored. Adding a column therefore means editing the select list, both the SET list
			// and the INSERT lists in each write command, and both parameter collections.
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@NotifyAgentsWhenSilentMonitored", SqlDbType.Bit, 1, "NotifyAgentsWhenSilentMonitored"));
			// The update text is the same upsert batch as the insert, so a Modified row is written
			// whether or not its Pkey is still stored. If another session deleted the stored row
			// after Fill, the ELSE branch inserts it again, and the adapter reports no concurrency
			// violation. The WHERE clause matches on Pkey alone and compares no original values.
			// Whichever Update runs last therefore overwrites every column, regardless of what
			// another session changed in between.
			dataAdapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Enterprise] WHERE [Pkey]" +
				" = @Pkey) UPDATE [tblEnterpriseConfig_Enterprise] SET [Name] = @Name, [LastModif" +
				"ied] = @LastModified, [LicenseSerialNumber] = @LicenseSerialNumber, [LicenseMaxV" +
				"oice] = @LicenseMaxVoice, [LicenseMaxVoiceMiTAI] = @LicenseMaxVoiceMiTAI, [Licens" +
				"eMaxiQueue] = @LicenseMaxiQueue, [LicenseMaxEmail] = @LicenseMaxEmail, [LicenseMax" +
				"OpenMedia] = @LicenseMaxOpenMedia, [LicenseMaxMultiMediaAgents] = @LicenseMaxMult" +
				"iMediaAgents, [LicenseMaxKnowledgeBase] = @LicenseMaxKnowledgeBase, [LicenseMaxCh" +
				"at] = @LicenseMaxChat, [LicenseMaxWebCollaboration] = @LicenseMaxWebCollaboration" +
				", [LicenseMaintenanceExpires] = @LicenseMaintenanceExpires, [ServerIPAddress] = @" +
				"ServerIPAddress, [ServerAlternateHTTPPort] = @ServerAlternateHTTPPort, [ServerIsU" +
				"singSSL] = @ServerIsUsingSSL, [Maintenace_StartStopSQL] = @Maintenace_StartStopSQ" +
				"L, [Maintenance_StartStopIIS] = @Maintenance_StartStopIIS, [SuperAdvisorPort] = @" +
				"SuperAdvisorPort, [SuperAuditorPort] = @SuperAuditorPort, [Version] = @Version, [" +
				"ZipFilesOlderThanXDays] = @ZipFilesOlderThanXDays, [PurgeReportsOlderThanXDays] =" +
				" @PurgeReportsOlderThanXDays, [DeleteConfigBackupFilesOlderThanXDays] = @DeleteCon" +
				"figBackupFilesOlderThanXDays, [MaintMinutes] = @MaintMinutes, [IsDemo] = @IsDemo," +
				" [DemoExpires] = @DemoExpires, [SiteKey] = @SiteKey, [IsLicensed] = @IsLicensed, " +
				"[LicenseMax6120Employees] = @LicenseMax6120Employees, [LicenseMaxCostAllocationEmp" +
				"loyees] = @LicenseMaxCostAllocationEmployees, [LicenseMaxCostAllocationMediaServer" +
				"s] = @LicenseMaxCostAllocationMediaServers, [CallCosting_ClassifyIndividualCallsCo" +
				"stingMoreThanThisAmoutAsTollFraud] = @CallCosting_ClassifyIndividualCallsCostingMo" +
				"reThanThisAmoutAsTollFraud, [IsLicensedFor6125] = @IsLicensedFor6125, [PurgeThresh" +
				"old] = @PurgeThreshold, [WarnThreshold] = @WarnThreshold, [PurgeBackThresholdMB] =" +
				" @PurgeBackThresholdMB, [PurgingEnabled] = @PurgingEnabled, [ReclaimSQLMemoryAfter" +
				"Purge] = @ReclaimSQLMemoryAfterPurge, [IsLicensedForTrafficReporting] = @IsLicensed" +
				"ForTrafficReporting, [IsLicensedForSubscriberModule] = @IsLicensedForSubscriberMod" +
				"ule, [AdminEmailAddress] = @AdminEmailAddress, [CorporateLogoURL] = @CorporateLogo" +
				"URL, [PingPongProtectionMinutes] = @PingPongProtectionMinutes, [ExchangeRouterOutb" +
				"oundPort] = @ExchangeRouterOutboundPort, [ShowWarrantyExpiredSystemMessage] = @Sho" +
				"wWarrantyExpiredSystemMessage, [NumberOfTrafficTSpans] = @NumberOfTrafficTSpans, [" +
				"NumberOfSubscriberExtns] = @NumberOfSubscriberExtns, [MiTAIProxyServerPort] = @MiT" +
				"AIProxyServerPort, [SMTPServerAssociated] = @SMTPServerAssociated, [EmailNotification" +
				"Interval] = @EmailNotificationInterval, [EnableCrticalAlaram] = @EnableCrticalAlara" +
				"m, [EmployeePkey] = @EmployeePkey, [IsCollectedDigitDisplayOn] = @IsCollectedDigitD" +
				"isplayOn, [IsScreenPopOn] = @IsScreenPopOn, [ScreenPopType] = @ScreenPopType, [Comm" +
				"andLineValue] = @CommandLineValue, [IsEmployeeIDAssociatedWithNewAgents] = @IsEmplo" +
				"yeeIDAssociatedWithNewAgents, [IsEmployeeIDAssociatedWithExtensions] = @IsEmployeeI" +
				"DAssociatedWithExtensions, [IsValidationRunNightly] = @IsValidationRunNightly, [IsL" +
				"ifeCycleReportsOn] = @IsLifeCycleReportsOn, [CreatedOn] = @CreatedOn, [CreatedBy] " +
				"= @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [PurgeLifeCy" +
				"cleReportsOlderThanXDays] = @PurgeLifeCycleReportsOlderThanXDays, [AutoUpdateClient" +
				"Apps] = @AutoUpdateClientApps, [ScreenpopOnNonACDCalls] = @ScreenpopOnNonACDCalls, " +
				"[CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientI" +
				"d, [SyncStamp] = @SyncStamp, [MisyncUpdateDeviceNames] = @MisyncUpdateDeviceNames, " +
				"[MisyncIsWriteEnabled] = @MisyncIsWriteEnabled, [DeleteTrackingCleanupInDays] = @De" +
				"leteTrackingCleanupInDays, [MisyncWriteDeviceNames] = @MisyncWriteDeviceNames, [Act" +
				"iveDirectorySyncPaths] = @ActiveDirectorySyncPaths, [ScheduleSyncFrequency] = @Sch" +
				"eduleSyncFrequency, [MisyncFKDefaultSite] = @MisyncFKDefaultSite, [MisyncFKDefaultS" +
				"ecurityRole] = @MisyncFKDefaultSecurityRole, [UPiQEnabled] = @UPiQEnabled, [VWMDefa" +
				"ultDestination] = @VWMDefaultDestination, [VWMDefaultDestinationType] = @VWMDefault" +
				"DestinationType, [MisyncFKDefaultSchedule] = @MisyncFKDefaultSchedule, [DisplayAcco" +
				"untCodesInCategories] = @DisplayAccountCodesInCategories, [MediaDirectory] = @Media" +
				"Directory, [ForcedLogin] = @ForcedLogin, [EnableQueueResiliency] = @EnableQueueResi" +
				"liency, [LimitAgentScope] = @LimitAgentScope, [GlobalResilientDN] = @GlobalResilien" +
				"tDN, [FailureAttemptsToActivateQueueResiliency] = @FailureAttemptsToActivateQueueRes" +
				"iliency, [Language] = @Language, [UseSiteBasedSecurity] = @UseSiteBasedSecurity, [P" +
				"urgeCDRDataOlderThanXDays] = @PurgeCDRDataOlderThanXDays, [ExternalIP] = @ExternalIP" +
				", [PurgeIVRDataOlderThanXDays] = @PurgeIVRDataOlderThanXDays, [DisableLdapSearching]" +
				" = @DisableLdapSearching, [IsSmartSuggestionsEnabled] = @IsSmartSuggestionsEnabled, " +
				"[AuthenticationType] = @AuthenticationType, [MaxAlarmsPerSupervisor] = @MaxAlarmsPe" +
				"rSupervisor, [MaxAlarmsPerSystem] = @MaxAlarmsPerSystem, [EnableDataAnalytics] = @E" +
				"nableDataAnalytics, [EnableDataAnalyticsManualSummary] = @EnableDataAnalyticsManual" +
				"Summary, [EnableDataAnalyticsNightlySummary] = @EnableDataAnalyticsNightlySummary, " +
				"[EnableDataAnalyticsKeepCallEvents] = @EnableDataAnalyticsKeepCallEvents, [PurgeCon" +
				"solidatedReportingFactsData] = @PurgeConsolidatedReportingFactsData, [PurgeConsolid" +
				"atedReportingTraceData] = @PurgeConsolidatedReportingTraceData, [EnableSmsSupportFo" +
				"rVoiceContacts] = @EnableSmsSupportForVoiceContacts, [NotifyAgentsWhenSilentMonitor" +
				"ed] = @NotifyAgentsWhenSilentMonitored WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblE" +
				"nterpriseConfig_Enterprise] ([Pkey], [Name], [LastModified], [LicenseSerialNumber]" +
				", [LicenseMaxVoice], [LicenseMaxVoiceMiTAI], [LicenseMaxiQueue], [LicenseMaxEmail], " +
				"[LicenseMaxOpenMedia], [LicenseMaxMultiMediaAgents], [LicenseMaxKnowledgeBase], [Lic" +
				"enseMaxChat], [LicenseMaxWebCollaboration], [LicenseMaintenanceExpires], [ServerIPA" +
				"ddress], [ServerAlternateHTTPPort], [ServerIsUsingSSL], [Maintenace_StartStopSQL], " +
				"[Maintenance_StartStopIIS], [SuperAdvisorPort], [SuperAuditorPort], [Version], [Zip" +
				"FilesOlderThanXDays], [PurgeReportsOlderThanXDays], [DeleteConfigBackupFilesOlderThan" +
				"XDays], [MaintMinutes], [IsDemo], [DemoExpires], [SiteKey], [IsLicensed], [LicenseMa" +
				"x6120Employees], [LicenseMaxCostAllocationEmployees], [LicenseMaxCostAllocationMedia" +
				"Servers], [CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud], [" +
				"IsLicensedFor6125], [PurgeThreshold], [WarnThreshold], [PurgeBackThresholdMB], [Purg" +
				"ingEnabled], [ReclaimSQLMemoryAfterPurge], [IsLicensedForTrafficReporting], [IsLicens" +
				"edForSubscriberModule], [AdminEmailAddress], [CorporateLogoURL], [PingPongProtection" +
				"Minutes], [ExchangeRouterOutboundPort], [ShowWarrantyExpiredSystemMessage], [NumberO" +
				"fTrafficTSpans], [NumberOfSubscriberExtns], [MiTAIProxyServerPort], [SMTPServerAssoc" +
				"iated], [EmailNotificationInterval], [EnableCrticalAlaram], [EmployeePkey], [IsCollec" +
				"tedDigitDisplayOn], [IsScreenPopOn], [ScreenPopType], [CommandLineValue], [IsEmployee" +
				"IDAssociatedWithNewAgents], [IsEmployeeIDAssociatedWithExtensions], [IsValidationRunN" +
				"ightly], [IsLifeCycleReportsOn], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy]" +
				", [PurgeLifeCycleReportsOlderThanXDays], [AutoUpdateClientApps], [ScreenpopOnNonACDCa" +
				"lls], [CreatedByClientId], [ModifiedByClientId], [SyncStamp], [MisyncUpdateDeviceName" +
				"s], [MisyncIsWriteEnabled], [DeleteTrackingCleanupInDays], [MisyncWriteDeviceNames], [" +
				"ActiveDirectorySyncPaths], [ScheduleSyncFrequency], [MisyncFKDefaultSite], [MisyncFKD" +
				"efaultSecurityRole], [UPiQEnabled], [VWMDefaultDestination], [VWMDefaultDestinationTy" +
				"pe], [MisyncFKDefaultSchedule], [DisplayAccountCodesInCategories], [MediaDirectory], [" +
				"ForcedLogin], [EnableQueueResiliency], [LimitAgentScope], [GlobalResilientDN], [Failur" +
				"eAttemptsToActivateQueueResiliency], [Language], [UseSiteBasedSecurity], [PurgeCDRData" +
				"OlderThanXDays], [ExternalIP], [PurgeIVRDataOlderThanXDays], [DisableLdapSearching], " +
				"[IsSmartSuggestionsEnabled], [AuthenticationType], [MaxAlarmsPerSupervisor], [MaxAlar" +
				"msPerSystem], [EnableDataAnalytics], [EnableDataAnalyticsManualSummary], [EnableDataA" +
				"nalyticsNightlySummary], [EnableDataAnalyticsKeepCallEvents], [PurgeConsolidatedRepor" +
				"tingFactsData], [PurgeConsolidatedReportingTraceData], [EnableSmsSupportForVoiceConta" +
				"cts], [NotifyAgentsWhenSilentMonitored]) VALUES (@Pkey, @Name, @LastModified, @License" +
				"SerialNumber, @LicenseMaxVoice, @LicenseMaxVoiceMiTAI, @LicenseMaxiQueue, @LicenseMax" +
				"Email, @LicenseMaxOpenMedia, @LicenseMaxMultiMediaAgents, @LicenseMaxKnowledgeBase, @" +
				"LicenseMaxChat, @LicenseMaxWebCollaboration, @LicenseMaintenanceExpires, @ServerIPAdd" +
				"ress, @ServerAlternateHTTPPort, @ServerIsUsingSSL, @Maintenace_StartStopSQL, @Maintena" +
				"nce_StartStopIIS, @SuperAdvisorPort, @SuperAuditorPort, @Version, @ZipFilesOlderThanX" +
				"Days, @PurgeReportsOlderThanXDays, @DeleteConfigBackupFilesOlderThanXDays, @MaintMinut" +
				"es, @IsDemo, @DemoExpires, @SiteKey, @IsLicensed, @LicenseMax6120Employees, @LicenseM" +
				"axCostAllocationEmployees, @LicenseMaxCostAllocationMediaServers, @CallCosting_Classif" +
				"yIndividualCallsCostingMoreThanThisAmoutAsTollFraud, @IsLicensedFor6125, @PurgeThreshol" +
				"d, @WarnThreshold, @PurgeBackThresholdMB, @PurgingEnabled, @ReclaimSQLMemoryAfterPurge" +
				", @IsLicensedForTrafficReporting, @IsLicensedForSubscriberModule, @AdminEmailAddress, @" +
				"CorporateLogoURL, @PingPongProtectionMinutes, @ExchangeRouterOutboundPort, @ShowWarrant" +
				"yExpiredSystemMessage, @NumberOfTrafficTSpans, @NumberOfSubscriberExtns, @MiTAIProxySer" +
				"verPort, @SMTPServerAssociated, @EmailNotificationInterval, @EnableCrticalAlaram, @Emplo" +
				"yeePkey, @IsCollectedDigitDisplayOn, @IsScreenPopOn, @ScreenPopType, @CommandLineValue, " +
				"@IsEmployeeIDAssociatedWithNewAgents, @IsEmployeeIDAssociatedWithExtensions, @IsValidati" +
				"onRunNightly, @IsLifeCycleReportsOn, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, " +
				"@PurgeLifeCycleReportsOlderThanXDays, @AutoUpdateClientApps, @ScreenpopOnNonACDCalls, @C" +
				"reatedByClientId, @ModifiedByClientId, @SyncStamp, @MisyncUpdateDeviceNames, @MisyncIsWr" +
				"iteEnabled, @DeleteTrackingCleanupInDays, @MisyncWriteDeviceNames, @ActiveDirectorySync" +
				"Paths, @ScheduleSyncFrequency, @MisyncFKDefaultSite, @MisyncFKDefaultSecurityRole, @UPiQ" +
				"Enabled, @VWMDefaultDestination, @VWMDefaultDestinationType, @MisyncFKDefaultSchedule, @" +
				"DisplayAccountCodesInCategories, @MediaDirectory, @ForcedLogin, @EnableQueueResiliency, @" +
				"LimitAgentScope, @GlobalResilientDN, @FailureAttemptsToActivateQueueResiliency, @Languag" +
				"e, @UseSiteBasedSecurity, @PurgeCDRDataOlderThanXDays, @ExternalIP, @PurgeIVRDataOlderTh" +
				"anXDays, @DisableLdapSearching, @IsSmartSuggestionsEnabled, @AuthenticationType, @MaxAla" +
				"rmsPerSupervisor, @MaxAlarmsPerSystem, @EnableDataAnalytics, @EnableDataAnalyticsManualS" +
				"ummary, @EnableDataAnalyticsNightlySummary, @EnableDataAnalyticsKeepCallEvents, @PurgeCon" +
				"solidatedReportingFactsData, @PurgeConsolidatedReportingTraceData, @EnableSmsSupportForVoiceC" +
				"ontacts, @NotifyAgentsWhenSilentMonitored);";

			// The update needs its own copy of every parameter, because its batch names every
			// column and a SqlParameter object can belong to only one Parameters collection.
			// Adding the insert's objects here would throw ArgumentException. The types and sizes
			// below must match the insert's so that a row is written the same way whichever
			// command runs.
			dataAdapter.UpdateCommand.CommandType = CommandType.Text;
			dataAdapter.UpdateCommand.Connection = connection;
			dataAdapter.UpdateCommand.Transaction = transaction;
			// For an update, this parameter reads the row's current Pkey, because SourceVersion is
			// left at its default of Current. If a caller changes Pkey on a loaded row, the batch
			// looks up the new value: it updates or inserts under the new key and leaves the row
			// stored under the old key as it was.
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			// LastModified, ModifiedOn and ModifiedBy are written exactly as the DataRow holds
			// them. Neither this method nor the batch sets them, for example from the server
			// clock, so a row saved without the caller changing them keeps its earlier values.
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastModified", SqlDbType.DateTime, 8, "LastModified"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@LicenseSerialNumber", SqlDbType.NVarChar, 50, "LicenseSerialNumber"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@LicenseMaxVoice", SqlDbType.Int, 4, "LicenseMaxVoice"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@LicenseMaxVoiceMiTAI", SqlDbType.Int, 4, "LicenseMaxVoiceMiTAI"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@LicenseMaxiQueue", SqlDbType.Int, 4, "LicenseMaxiQueue"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@LicenseMaxEmail", SqlDbType.Int, 4, "LicenseMaxEmail"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@LicenseMaxOpenMedia", SqlDbType.Int, 4, "LicenseMaxOpenMedia"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@LicenseMaxMultiMediaAgents", SqlDbType.Int, 4, "LicenseMaxMultiMediaAgents"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@LicenseMaxKnowledgeBase", SqlDbType.Int, 4, "LicenseMaxKnowledgeBase"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@LicenseMaxChat", SqlDbType.Int, 4, "LicenseMaxChat"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@LicenseMaxWebCollaboration", SqlDbType.Int, 4, "LicenseMaxWebCollaboration"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@LicenseMaintenanceExpires", SqlDbType.DateTime, 8, "LicenseMaintenanceExpires"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ServerIPAddress", SqlDbType.NVarChar, 255, "ServerIPAddress"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ServerAlternateHTTPPort", SqlDbType.Int, 4, "ServerAlternateHTTPPort"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ServerIsUsingSSL", SqlDbType.Bit, 1, "ServerIsUsingSSL"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Maintenace_StartStopSQL", SqlDbType.Bit, 1, "Maintenace_StartStopSQL"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Maintenance_StartStopIIS", SqlDbType.Bit, 1, "Maintenance_StartStopIIS"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@SuperAdvisorPort", SqlDbType.Int, 4, "SuperAdvisorPort"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@SuperAuditorPort", SqlDbType.Int, 4, "SuperAuditorPort"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Version", SqlDbType.NVarChar, 255, "Version"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ZipFilesOlderThanXDays", SqlDbType.Int, 4, "ZipFilesOlderThanXDays"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@PurgeReportsOlderThanXDays", SqlDbType.Int, 4, "PurgeReportsOlderThanXDays"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeleteConfigBackupFilesOlderThanXDays", SqlDbType.Int, 4, "DeleteConfigBackupFilesOlderThanXDays"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaintMinutes", SqlDbType.Int, 4, "MaintMinutes"));
			// IsDemo stays Int in this collection as well. If the Int and Bit types differed
			// between the two collections, the same DataRow value could be written differently
			// depending on whether its row was Added or Modified.
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsDemo", SqlDbType.Int, 4, "IsDemo"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@DemoExpires", SqlDbType.DateTime, 8, "DemoExpires"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@SiteKey", SqlDbType.NVarChar, 50, "SiteKey"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsLicensed", SqlDbType.Int, 4, "IsLicensed"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@LicenseMax6120Employees", SqlDbType.Int, 4, "LicenseMax6120Employees"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@LicenseMaxCostAllocationEmployees", SqlDbType.Int, 4, "LicenseMaxCostAllocationEmployees"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@LicenseMaxCostAllocationMediaServers", SqlDbType.Int, 4, "LicenseMaxCostAllocationMediaServers"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud", SqlDbType.Money, 8, "CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsLicensedFor6125", SqlDbType.Bit, 1, "IsLicensedFor6125"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@PurgeThreshold", SqlDbType.Int, 4, "PurgeThreshold"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@WarnThreshold", SqlDbType.Int, 4, "WarnThreshold"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@PurgeBackThresholdMB", SqlDbType.Int, 4, "PurgeBackThresholdMB"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@PurgingEnabled", SqlDbType.Bit, 1, "PurgingEnabled"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ReclaimSQLMemoryAfterPurge", SqlDbType.Bit, 1, "ReclaimSQLMemoryAfterPurge"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsLicensedForTrafficReporting", SqlDbType.Bit, 1, "IsLicensedForTrafficReporting"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsLicensedForSubscriberModule", SqlDbType.Bit, 1, "IsLicensedForSubscriberModule"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@AdminEmailAddress", SqlDbType.NVarChar, 255, "AdminEmailAddress"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CorporateLogoURL", SqlDbType.NVarChar, 512, "CorporateLogoURL"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@PingPongProtectionMinutes", SqlDbType.Int, 4, "PingPongProtectionMinutes"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ExchangeRouterOutboundPort", SqlDbType.Int, 4, "ExchangeRouterOutboundPort"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ShowWarrantyExpiredSystemMessage", SqlDbType.Bit, 1, "ShowWarrantyExpiredSystemMessage"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@NumberOfTrafficTSpans", SqlDbType.Int, 4, "NumberOfTrafficTSpans"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@NumberOfSubscriberExtns", SqlDbType.Int, 4, "NumberOfSubscriberExtns"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MiTAIProxyServerPort", SqlDbType.Int, 4, "MiTAIProxyServerPort"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@SMTPServerAssociated", SqlDbType.UniqueIdentifier, 16, "SMTPServerAssociated"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@EmailNotificationInterval", SqlDbType.Int, 4, "EmailNotificationInterval"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@EnableCrticalAlaram", SqlDbType.Bit, 1, "EnableCrticalAlaram"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@EmployeePkey", SqlDbType.UniqueIdentifier, 16, "EmployeePkey"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsCollectedDigitDisplayOn", SqlDbType.Bit, 1, "IsCollectedDigitDisplayOn"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsScreenPopOn", SqlDbType.Bit, 1, "IsScreenPopOn"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ScreenPopType", SqlDbType.Int, 4, "ScreenPopType"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CommandLineValue", SqlDbType.NVarChar, 255, "CommandLineValue"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsEmployeeIDAssociatedWithNewAgents", SqlDbType.Bit, 1, "IsEmployeeIDAssociatedWithNewAgents"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsEmployeeIDAssociatedWithExtensions", SqlDbType.Bit, 1, "IsEmployeeIDAssociatedWithExtensions"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsValidationRunNightly", SqlDbType.Bit, 1, "IsValidationRunNightly"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsLifeCycleReportsOn", SqlDbType.Bit, 1, "IsLifeCycleReportsOn"));
			// CreatedOn and CreatedBy are also in the SET list, so every update rewrites them from
			// the DataRow. A row whose CreatedOn is DBNull when saved clears the stored value to
			// NULL.
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@PurgeLifeCycleReportsOlderThanXDays", SqlDbType.Int, 4, "PurgeLifeCycleReportsOlderThanXDays"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@AutoUpdateClientApps", SqlDbType.Bit, 1, "AutoUpdateClientApps"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ScreenpopOnNonACDCalls", SqlDbType.Bit, 1, "ScreenpopOnNonACDCalls"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@SyncStamp", SqlDbType.UniqueIdentifier, 16, "SyncStamp"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MisyncUpdateDeviceNames", SqlDbType.Bit, 1, "MisyncUpdateDeviceNames"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MisyncIsWriteEnabled", SqlDbType.Bit, 1, "MisyncIsWriteEnabled"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeleteTrackingCleanupInDays", SqlDbType.Int, 4, "DeleteTrackingCleanupInDays"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MisyncWriteDeviceNames", SqlDbType.Bit, 1, "MisyncWriteDeviceNames"));
			// A DBNull in ActiveDirectorySyncPaths makes the UPDATE store NULL there and discard
			// the earlier text. No branch of the batch keeps a stored value when the DataRow value
			// is null, and the same holds for every other column in the SET list.
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ActiveDirectorySyncPaths", SqlDbType.NText, 1073741823, "ActiveDirectorySyncPaths"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ScheduleSyncFrequency", SqlDbType.NVarChar, 25, "ScheduleSyncFrequency"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MisyncFKDefaultSite", SqlDbType.UniqueIdentifier, 16, "MisyncFKDefaultSite"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MisyncFKDefaultSecurityRole", SqlDbType.UniqueIdentifier, 16, "MisyncFKDefaultSecurityRole"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@UPiQEnabled", SqlDbType.Bit, 1, "UPiQEnabled"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@VWMDefaultDestination", SqlDbType.VarChar, 255, "VWMDefaultDestination"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@VWMDefaultDestinationType", SqlDbType.Int, 4, "VWMDefaultDestinationType"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MisyncFKDefaultSchedule", SqlDbType.UniqueIdentifier, 16, "MisyncFKDefaultSchedule"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@DisplayAccountCodesInCategories", SqlDbType.Bit, 1, "DisplayAccountCodesInCategories"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MediaDirectory", SqlDbType.NVarChar, 100, "MediaDirectory"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ForcedLogin", SqlDbType.Bit, 1, "ForcedLogin"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@EnableQueueResiliency", SqlDbType.Bit, 1, "EnableQueueResiliency"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@LimitAgentScope", SqlDbType.Bit, 1, "LimitAgentScope"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@GlobalResilientDN", SqlDbType.NVarChar, 200, "GlobalResilientDN"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FailureAttemptsToActivateQueueResiliency", SqlDbType.Int, 4, "FailureAttemptsToActivateQueueResiliency"));
			// Language keeps the same VarChar type and size of 5 as in the insert collection, so
			// the same value is cut to the same five characters whichever branch runs.
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Language", SqlDbType.VarChar, 5, "Language"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@UseSiteBasedSecurity", SqlDbType.Bit, 1, "UseSiteBasedSecurity"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@PurgeCDRDataOlderThanXDays", SqlDbType.Int, 4, "PurgeCDRDataOlderThanXDays"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ExternalIP", SqlDbType.VarChar, 255, "ExternalIP"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@PurgeIVRDataOlderThanXDays", SqlDbType.Int, 4, "PurgeIVRDataOlderThanXDays"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@DisableLdapSearching", SqlDbType.Bit, 1, "DisableLdapSearching"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsSmartSuggestionsEnabled", SqlDbType.Bit, 1, "IsSmartSuggestionsEnabled"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@AuthenticationType", SqlDbType.Int, 4, "AuthenticationType"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaxAlarmsPerSupervisor", SqlDbType.Int, 4, "MaxAlarmsPerSupervisor"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaxAlarmsPerSystem", SqlDbType.Int, 4, "MaxAlarmsPerSystem"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@EnableDataAnalytics", SqlDbType.Bit, 1, "EnableDataAnalytics"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@EnableDataAnalyticsManualSummary", SqlDbType.Bit, 1, "EnableDataAnalyticsManualSummary"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@EnableDataAnalyticsNightlySummary", SqlDbType.Bit, 1, "EnableDataAnalyticsNightlySummary"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@EnableDataAnalyticsKeepCallEvents", SqlDbType.Bit, 1, "EnableDataAnalyticsKeepCallEvents"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@PurgeConsolidatedReportingFactsData", SqlDbType.Int, 4, "PurgeConsolidatedReportingFactsData"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@PurgeConsolidatedReportingTraceData", SqlDbType.Int, 4, "PurgeConsolidatedReportingTraceData"));
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@EnableSmsSupportForVoiceContacts", SqlDbType.Bit, 1, "EnableSmsSupportForVoiceContacts"));
			// With the adapter's default UpdateBatchSize, Update handles rows one at a time in
			// DataTable order, and each row runs its own batch. A table with several Modified rows
			// therefore sends one upsert per row. If a row fails, Update stops there and the rows
			// after it are not sent, unless ContinueUpdateOnError is set.
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@NotifyAgentsWhenSilentMonitored", SqlDbType.Bit, 1, "NotifyAgentsWhenSilentMonitored"));
			// The delete matches on Pkey only, so it removes the stored row whatever its other
			// columns now hold. If nothing matches, for example because another session already
			// deleted the row, the command affects zero rows. Update then throws
			// DBConcurrencyException, unless ContinueUpdateOnError is set, in which case the row
			// is marked with an error and Update goes on to the next row.
			dataAdapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Enterprise] WHERE [Pkey] = @Pkey";
			// The delete is plain parameterized text. Like the write batches, it is sent with its
			// parameter as a typed value rather than with the key written into the SQL string.
			dataAdapter.DeleteCommand.CommandType = CommandType.Text;
			dataAdapter.DeleteCommand.Connection = connection;
			dataAdapter.DeleteCommand.Transaction = transaction;
			// A deleted DataRow keeps only its original version, so for the delete the adapter
			// reads this key from the original version, even though SourceVersion is left at
			// Current. Example: a row loaded with key A, changed to key B and then deleted sends
			// A, so the stored row A is removed.
			dataAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// The adapter is returned without running anything; the caller keeps it for both Fill
			// and Update. After Update writes a row, the adapter calls AcceptChanges on it by
			// default, so the row becomes Unchanged at once. If the caller later rolls back the
			// transaction, the DataTable still shows those rows as saved while the database has
			// reverted them, so the DataTable should be refilled after a rollback.
			return dataAdapter;
		}
	}
}
