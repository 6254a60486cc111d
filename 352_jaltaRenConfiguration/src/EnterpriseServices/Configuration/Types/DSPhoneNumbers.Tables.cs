// The typed tables, rows and row events of DSPhoneNumbers that none of its pieces holds, and the DataSet members they lack:
// each table's columns and types are those its rows and relations read (else the database table's, as the data adapters of 006 name them).
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System;
    using System.Data;

    public partial class DSPhoneNumbers {
        public partial class tblEnterpriseConfig_EnterpriseDataTable {
            private DataColumn columnValuesArray;
            public DataColumn ValuesArrayColumn => this.columnValuesArray;
            private DataColumn columnPkey;
            public DataColumn PkeyColumn => this.columnPkey;
            private DataColumn columnName;
            public DataColumn NameColumn => this.columnName;
            private DataColumn columnLastModified;
            public DataColumn LastModifiedColumn => this.columnLastModified;
            private DataColumn columnLicenseSerialNumber;
            public DataColumn LicenseSerialNumberColumn => this.columnLicenseSerialNumber;
            private DataColumn columnLicenseMaxVoice;
            public DataColumn LicenseMaxVoiceColumn => this.columnLicenseMaxVoice;
            private DataColumn columnLicenseMaxVoiceMiTAI;
            public DataColumn LicenseMaxVoiceMiTAIColumn => this.columnLicenseMaxVoiceMiTAI;
            private DataColumn columnLicenseMaxiQueue;
            public DataColumn LicenseMaxiQueueColumn => this.columnLicenseMaxiQueue;
            private DataColumn columnLicenseMaxEmail;
            public DataColumn LicenseMaxEmailColumn => this.columnLicenseMaxEmail;
            private DataColumn columnLicenseMaxOpenMedia;
            public DataColumn LicenseMaxOpenMediaColumn => this.columnLicenseMaxOpenMedia;
            private DataColumn columnLicenseMaxMultiMediaAgents;
            public DataColumn LicenseMaxMultiMediaAgentsColumn => this.columnLicenseMaxMultiMediaAgents;
            private DataColumn columnLicenseMaxKnowledgeBase;
            public DataColumn LicenseMaxKnowledgeBaseColumn => this.columnLicenseMaxKnowledgeBase;
            private DataColumn columnLicenseMaxChat;
            public DataColumn LicenseMaxChatColumn => this.columnLicenseMaxChat;
            private DataColumn columnLicenseMaxWebCollaboration;
            public DataColumn LicenseMaxWebCollaborationColumn => this.columnLicenseMaxWebCollaboration;
            private DataColumn columnLicenseMaintenanceExpires;
            public DataColumn LicenseMaintenanceExpiresColumn => this.columnLicenseMaintenanceExpires;
            private DataColumn columnServerIPAddress;
            public DataColumn ServerIPAddressColumn => this.columnServerIPAddress;
            private DataColumn columnServerAlternateHTTPPort;
            public DataColumn ServerAlternateHTTPPortColumn => this.columnServerAlternateHTTPPort;
            private DataColumn columnServerIsUsingSSL;
            public DataColumn ServerIsUsingSSLColumn => this.columnServerIsUsingSSL;
            private DataColumn columnMaintenace_StartStopSQL;
            public DataColumn Maintenace_StartStopSQLColumn => this.columnMaintenace_StartStopSQL;
            private DataColumn columnMaintenance_StartStopIIS;
            public DataColumn Maintenance_StartStopIISColumn => this.columnMaintenance_StartStopIIS;
            private DataColumn columnSuperAdvisorPort;
            public DataColumn SuperAdvisorPortColumn => this.columnSuperAdvisorPort;
            private DataColumn columnSuperAuditorPort;
            public DataColumn SuperAuditorPortColumn => this.columnSuperAuditorPort;
            private DataColumn columnVersion;
            public DataColumn VersionColumn => this.columnVersion;
            private DataColumn columnZipFilesOlderThanXDays;
            public DataColumn ZipFilesOlderThanXDaysColumn => this.columnZipFilesOlderThanXDays;
            private DataColumn columnPurgeReportsOlderThanXDays;
            public DataColumn PurgeReportsOlderThanXDaysColumn => this.columnPurgeReportsOlderThanXDays;
            private DataColumn columnDeleteConfigBackupFilesOlderThanXDays;
            public DataColumn DeleteConfigBackupFilesOlderThanXDaysColumn => this.columnDeleteConfigBackupFilesOlderThanXDays;
            private DataColumn columnMaintMinutes;
            public DataColumn MaintMinutesColumn => this.columnMaintMinutes;
            private DataColumn columnIsDemo;
            public DataColumn IsDemoColumn => this.columnIsDemo;
            private DataColumn columnDemoExpires;
            public DataColumn DemoExpiresColumn => this.columnDemoExpires;
            private DataColumn columnSiteKey;
            public DataColumn SiteKeyColumn => this.columnSiteKey;
            private DataColumn columnIsLicensed;
            public DataColumn IsLicensedColumn => this.columnIsLicensed;
            private DataColumn columnLicenseMax6120Employees;
            public DataColumn LicenseMax6120EmployeesColumn => this.columnLicenseMax6120Employees;
            private DataColumn columnLicenseMaxCostAllocationEmployees;
            public DataColumn LicenseMaxCostAllocationEmployeesColumn => this.columnLicenseMaxCostAllocationEmployees;
            private DataColumn columnLicenseMaxCostAllocationMediaServers;
            public DataColumn LicenseMaxCostAllocationMediaServersColumn => this.columnLicenseMaxCostAllocationMediaServers;
            private DataColumn columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud;
            public DataColumn CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraudColumn => this.columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud;
            private DataColumn columnIsLicensedFor6125;
            public DataColumn IsLicensedFor6125Column => this.columnIsLicensedFor6125;
            private DataColumn columnPurgeThreshold;
            public DataColumn PurgeThresholdColumn => this.columnPurgeThreshold;
            private DataColumn columnWarnThreshold;
            public DataColumn WarnThresholdColumn => this.columnWarnThreshold;
            private DataColumn columnPurgeBackThresholdMB;
            public DataColumn PurgeBackThresholdMBColumn => this.columnPurgeBackThresholdMB;
            private DataColumn columnPurgingEnabled;
            public DataColumn PurgingEnabledColumn => this.columnPurgingEnabled;
            private DataColumn columnReclaimSQLMemoryAfterPurge;
            public DataColumn ReclaimSQLMemoryAfterPurgeColumn => this.columnReclaimSQLMemoryAfterPurge;
            private DataColumn columnIsLicensedForTrafficReporting;
            public DataColumn IsLicensedForTrafficReportingColumn => this.columnIsLicensedForTrafficReporting;
            private DataColumn columnIsLicensedForSubscriberModule;
            public DataColumn IsLicensedForSubscriberModuleColumn => this.columnIsLicensedForSubscriberModule;
            private DataColumn columnAdminEmailAddress;
            public DataColumn AdminEmailAddressColumn => this.columnAdminEmailAddress;
            private DataColumn columnCorporateLogoURL;
            public DataColumn CorporateLogoURLColumn => this.columnCorporateLogoURL;
            private DataColumn columnPingPongProtectionMinutes;
            public DataColumn PingPongProtectionMinutesColumn => this.columnPingPongProtectionMinutes;
            private DataColumn columnExchangeRouterOutboundPort;
            public DataColumn ExchangeRouterOutboundPortColumn => this.columnExchangeRouterOutboundPort;
            private DataColumn columnShowWarrantyExpiredSystemMessage;
            public DataColumn ShowWarrantyExpiredSystemMessageColumn => this.columnShowWarrantyExpiredSystemMessage;
            private DataColumn columnNumberOfTrafficTSpans;
            public DataColumn NumberOfTrafficTSpansColumn => this.columnNumberOfTrafficTSpans;
            private DataColumn columnNumberOfSubscriberExtns;
            public DataColumn NumberOfSubscriberExtnsColumn => this.columnNumberOfSubscriberExtns;
            private DataColumn columnMiTAIProxyServerPort;
            public DataColumn MiTAIProxyServerPortColumn => this.columnMiTAIProxyServerPort;
            private DataColumn columnSMTPServerAssociated;
            public DataColumn SMTPServerAssociatedColumn => this.columnSMTPServerAssociated;
            private DataColumn columnEmailNotificationInterval;
            public DataColumn EmailNotificationIntervalColumn => this.columnEmailNotificationInterval;
            private DataColumn columnEnableCrticalAlaram;
            public DataColumn EnableCrticalAlaramColumn => this.columnEnableCrticalAlaram;
            private DataColumn columnEmployeePkey;
            public DataColumn EmployeePkeyColumn => this.columnEmployeePkey;
            private DataColumn columnIsCollectedDigitDisplayOn;
            public DataColumn IsCollectedDigitDisplayOnColumn => this.columnIsCollectedDigitDisplayOn;
            private DataColumn columnIsScreenPopOn;
            public DataColumn IsScreenPopOnColumn => this.columnIsScreenPopOn;
            private DataColumn columnScreenPopType;
            public DataColumn ScreenPopTypeColumn => this.columnScreenPopType;
            private DataColumn columnCommandLineValue;
            public DataColumn CommandLineValueColumn => this.columnCommandLineValue;
            private DataColumn columnIsEmployeeIDAssociatedWithNewAgents;
            public DataColumn IsEmployeeIDAssociatedWithNewAgentsColumn => this.columnIsEmployeeIDAssociatedWithNewAgents;
            private DataColumn columnIsEmployeeIDAssociatedWithExtensions;
            public DataColumn IsEmployeeIDAssociatedWithExtensionsColumn => this.columnIsEmployeeIDAssociatedWithExtensions;
            private DataColumn columnIsValidationRunNightly;
            public DataColumn IsValidationRunNightlyColumn => this.columnIsValidationRunNightly;
            private DataColumn columnIsLifeCycleReportsOn;
            public DataColumn IsLifeCycleReportsOnColumn => this.columnIsLifeCycleReportsOn;
            private DataColumn columnCreatedOn;
            public DataColumn CreatedOnColumn => this.columnCreatedOn;
            private DataColumn columnCreatedBy;
            public DataColumn CreatedByColumn => this.columnCreatedBy;
            private DataColumn columnModifiedOn;
            public DataColumn ModifiedOnColumn => this.columnModifiedOn;
            private DataColumn columnModifiedBy;
            public DataColumn ModifiedByColumn => this.columnModifiedBy;
            private DataColumn columnPurgeLifeCycleReportsOlderThanXDays;
            public DataColumn PurgeLifeCycleReportsOlderThanXDaysColumn => this.columnPurgeLifeCycleReportsOlderThanXDays;
            private DataColumn columnAutoUpdateClientApps;
            public DataColumn AutoUpdateClientAppsColumn => this.columnAutoUpdateClientApps;
            private DataColumn columnScreenpopOnNonACDCalls;
            public DataColumn ScreenpopOnNonACDCallsColumn => this.columnScreenpopOnNonACDCalls;
            private DataColumn columnCreatedByClientId;
            public DataColumn CreatedByClientIdColumn => this.columnCreatedByClientId;
            private DataColumn columnModifiedByClientId;
            public DataColumn ModifiedByClientIdColumn => this.columnModifiedByClientId;
            private DataColumn columnSyncStamp;
            public DataColumn SyncStampColumn => this.columnSyncStamp;
            private DataColumn columnMisyncUpdateDeviceNames;
            public DataColumn MisyncUpdateDeviceNamesColumn => this.columnMisyncUpdateDeviceNames;
            private DataColumn columnMisyncIsWriteEnabled;
            public DataColumn MisyncIsWriteEnabledColumn => this.columnMisyncIsWriteEnabled;
            private DataColumn columnDeleteTrackingCleanupInDays;
            public DataColumn DeleteTrackingCleanupInDaysColumn => this.columnDeleteTrackingCleanupInDays;
            private DataColumn columnMisyncWriteDeviceNames;
            public DataColumn MisyncWriteDeviceNamesColumn => this.columnMisyncWriteDeviceNames;
            private DataColumn columnActiveDirectorySyncPaths;
            public DataColumn ActiveDirectorySyncPathsColumn => this.columnActiveDirectorySyncPaths;
            private DataColumn columnScheduleSyncFrequency;
            public DataColumn ScheduleSyncFrequencyColumn => this.columnScheduleSyncFrequency;
            private DataColumn columnMisyncFKDefaultSite;
            public DataColumn MisyncFKDefaultSiteColumn => this.columnMisyncFKDefaultSite;
            private DataColumn columnMisyncFKDefaultSecurityRole;
            public DataColumn MisyncFKDefaultSecurityRoleColumn => this.columnMisyncFKDefaultSecurityRole;
            private DataColumn columnUPiQEnabled;
            public DataColumn UPiQEnabledColumn => this.columnUPiQEnabled;
            private DataColumn columnVWMDefaultDestination;
            public DataColumn VWMDefaultDestinationColumn => this.columnVWMDefaultDestination;
            private DataColumn columnVWMDefaultDestinationType;
            public DataColumn VWMDefaultDestinationTypeColumn => this.columnVWMDefaultDestinationType;
            private DataColumn columnMisyncFKDefaultSchedule;
            public DataColumn MisyncFKDefaultScheduleColumn => this.columnMisyncFKDefaultSchedule;
            private DataColumn columnDisplayAccountCodesInCategories;
            public DataColumn DisplayAccountCodesInCategoriesColumn => this.columnDisplayAccountCodesInCategories;
            private DataColumn columnMediaDirectory;
            public DataColumn MediaDirectoryColumn => this.columnMediaDirectory;
            private DataColumn columnForcedLogin;
            public DataColumn ForcedLoginColumn => this.columnForcedLogin;
            private DataColumn columnEnableQueueResiliency;
            public DataColumn EnableQueueResiliencyColumn => this.columnEnableQueueResiliency;
            private DataColumn columnLimitAgentScope;
            public DataColumn LimitAgentScopeColumn => this.columnLimitAgentScope;
            private DataColumn columnGlobalResilientDN;
            public DataColumn GlobalResilientDNColumn => this.columnGlobalResilientDN;
            private DataColumn columnFailureAttemptsToActivateQueueResiliency;
            public DataColumn FailureAttemptsToActivateQueueResiliencyColumn => this.columnFailureAttemptsToActivateQueueResiliency;
            private DataColumn columnLanguage;
            public DataColumn LanguageColumn => this.columnLanguage;
            private DataColumn columnUseSiteBasedSecurity;
            public DataColumn UseSiteBasedSecurityColumn => this.columnUseSiteBasedSecurity;
            private DataColumn columnPurgeCDRDataOlderThanXDays;
            public DataColumn PurgeCDRDataOlderThanXDaysColumn => this.columnPurgeCDRDataOlderThanXDays;
            private DataColumn columnExternalIP;
            public DataColumn ExternalIPColumn => this.columnExternalIP;
            private DataColumn columnPurgeIVRDataOlderThanXDays;
            public DataColumn PurgeIVRDataOlderThanXDaysColumn => this.columnPurgeIVRDataOlderThanXDays;
            private DataColumn columnDisableLdapSearching;
            public DataColumn DisableLdapSearchingColumn => this.columnDisableLdapSearching;
            private DataColumn columnIsSmartSuggestionsEnabled;
            public DataColumn IsSmartSuggestionsEnabledColumn => this.columnIsSmartSuggestionsEnabled;
            private DataColumn columnAuthenticationType;
            public DataColumn AuthenticationTypeColumn => this.columnAuthenticationType;
            private DataColumn columnMaxAlarmsPerSupervisor;
            public DataColumn MaxAlarmsPerSupervisorColumn => this.columnMaxAlarmsPerSupervisor;
            private DataColumn columnMaxAlarmsPerSystem;
            public DataColumn MaxAlarmsPerSystemColumn => this.columnMaxAlarmsPerSystem;
            private DataColumn columnEnableDataAnalytics;
            public DataColumn EnableDataAnalyticsColumn => this.columnEnableDataAnalytics;
            private DataColumn columnEnableDataAnalyticsManualSummary;
            public DataColumn EnableDataAnalyticsManualSummaryColumn => this.columnEnableDataAnalyticsManualSummary;
            private DataColumn columnEnableDataAnalyticsNightlySummary;
            public DataColumn EnableDataAnalyticsNightlySummaryColumn => this.columnEnableDataAnalyticsNightlySummary;
            private DataColumn columnEnableDataAnalyticsKeepCallEvents;
            public DataColumn EnableDataAnalyticsKeepCallEventsColumn => this.columnEnableDataAnalyticsKeepCallEvents;
            private DataColumn columnPurgeConsolidatedReportingFactsData;
            public DataColumn PurgeConsolidatedReportingFactsDataColumn => this.columnPurgeConsolidatedReportingFactsData;
            private DataColumn columnPurgeConsolidatedReportingTraceData;
            public DataColumn PurgeConsolidatedReportingTraceDataColumn => this.columnPurgeConsolidatedReportingTraceData;
            private DataColumn columnEnableSmsSupportForVoiceContacts;
            public DataColumn EnableSmsSupportForVoiceContactsColumn => this.columnEnableSmsSupportForVoiceContacts;
            private DataColumn columnNotifyAgentsWhenSilentMonitored;
            public DataColumn NotifyAgentsWhenSilentMonitoredColumn => this.columnNotifyAgentsWhenSilentMonitored;
            public tblEnterpriseConfig_EnterpriseDataTable() { this.TableName = "tblEnterpriseConfig_Enterprise"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            internal tblEnterpriseConfig_EnterpriseDataTable(DataTable table) { this.TableName = table.TableName; this.CaseSensitive = table.CaseSensitive; this.Locale = table.Locale; this.Namespace = table.Namespace; this.Prefix = table.Prefix; this.MinimumCapacity = table.MinimumCapacity; }
            public int Count => this.Rows.Count;
            public tblEnterpriseConfig_EnterpriseRow this[int index] => (tblEnterpriseConfig_EnterpriseRow)this.Rows[index];
            public tblEnterpriseConfig_EnterpriseRow NewtblEnterpriseConfig_EnterpriseRow() => (tblEnterpriseConfig_EnterpriseRow)this.NewRow();
            public void RemovetblEnterpriseConfig_EnterpriseRow(tblEnterpriseConfig_EnterpriseRow row) { this.Rows.Remove(row); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new tblEnterpriseConfig_EnterpriseRow(builder);
            protected override Type GetRowType() => typeof(tblEnterpriseConfig_EnterpriseRow);
        }
        public partial class tblEnterpriseConfig_EnterpriseRow {
            public string ValuesArray { get => (string)this[this.tabletblEnterpriseConfig_Enterprise.ValuesArrayColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.ValuesArrayColumn] = value; }
            public bool IsValuesArrayNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ValuesArrayColumn);
            public void SetValuesArrayNull() => this[this.tabletblEnterpriseConfig_Enterprise.ValuesArrayColumn] = Convert.DBNull;
            public bool IsPkeyNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblEnterpriseConfig_Enterprise.PkeyColumn] = Convert.DBNull;
            public bool IsNameNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.NameColumn);
            public void SetNameNull() => this[this.tabletblEnterpriseConfig_Enterprise.NameColumn] = Convert.DBNull;
            public bool IsLastModifiedNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LastModifiedColumn);
            public void SetLastModifiedNull() => this[this.tabletblEnterpriseConfig_Enterprise.LastModifiedColumn] = Convert.DBNull;
            public bool IsLicenseSerialNumberNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseSerialNumberColumn);
            public void SetLicenseSerialNumberNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseSerialNumberColumn] = Convert.DBNull;
            public bool IsLicenseMaxVoiceNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxVoiceColumn);
            public void SetLicenseMaxVoiceNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxVoiceColumn] = Convert.DBNull;
            public bool IsLicenseMaxVoiceMiTAINull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxVoiceMiTAIColumn);
            public void SetLicenseMaxVoiceMiTAINull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxVoiceMiTAIColumn] = Convert.DBNull;
            public bool IsLicenseMaxiQueueNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxiQueueColumn);
            public void SetLicenseMaxiQueueNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxiQueueColumn] = Convert.DBNull;
            public bool IsLicenseMaxEmailNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxEmailColumn);
            public void SetLicenseMaxEmailNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxEmailColumn] = Convert.DBNull;
            public bool IsLicenseMaxOpenMediaNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxOpenMediaColumn);
            public void SetLicenseMaxOpenMediaNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxOpenMediaColumn] = Convert.DBNull;
            public bool IsLicenseMaxMultiMediaAgentsNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxMultiMediaAgentsColumn);
            public void SetLicenseMaxMultiMediaAgentsNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxMultiMediaAgentsColumn] = Convert.DBNull;
            public bool IsLicenseMaxKnowledgeBaseNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxKnowledgeBaseColumn);
            public void SetLicenseMaxKnowledgeBaseNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxKnowledgeBaseColumn] = Convert.DBNull;
            public bool IsLicenseMaxChatNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxChatColumn);
            public void SetLicenseMaxChatNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxChatColumn] = Convert.DBNull;
            public bool IsLicenseMaxWebCollaborationNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxWebCollaborationColumn);
            public void SetLicenseMaxWebCollaborationNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxWebCollaborationColumn] = Convert.DBNull;
            public bool IsLicenseMaintenanceExpiresNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaintenanceExpiresColumn);
            public void SetLicenseMaintenanceExpiresNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaintenanceExpiresColumn] = Convert.DBNull;
            public bool IsServerIPAddressNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ServerIPAddressColumn);
            public void SetServerIPAddressNull() => this[this.tabletblEnterpriseConfig_Enterprise.ServerIPAddressColumn] = Convert.DBNull;
            public bool IsServerAlternateHTTPPortNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ServerAlternateHTTPPortColumn);
            public void SetServerAlternateHTTPPortNull() => this[this.tabletblEnterpriseConfig_Enterprise.ServerAlternateHTTPPortColumn] = Convert.DBNull;
            public bool IsServerIsUsingSSLNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ServerIsUsingSSLColumn);
            public void SetServerIsUsingSSLNull() => this[this.tabletblEnterpriseConfig_Enterprise.ServerIsUsingSSLColumn] = Convert.DBNull;
            public bool IsMaintenace_StartStopSQLNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.Maintenace_StartStopSQLColumn);
            public void SetMaintenace_StartStopSQLNull() => this[this.tabletblEnterpriseConfig_Enterprise.Maintenace_StartStopSQLColumn] = Convert.DBNull;
            public bool IsMaintenance_StartStopIISNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.Maintenance_StartStopIISColumn);
            public void SetMaintenance_StartStopIISNull() => this[this.tabletblEnterpriseConfig_Enterprise.Maintenance_StartStopIISColumn] = Convert.DBNull;
            public bool IsSuperAdvisorPortNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.SuperAdvisorPortColumn);
            public void SetSuperAdvisorPortNull() => this[this.tabletblEnterpriseConfig_Enterprise.SuperAdvisorPortColumn] = Convert.DBNull;
            public bool IsSuperAuditorPortNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.SuperAuditorPortColumn);
            public void SetSuperAuditorPortNull() => this[this.tabletblEnterpriseConfig_Enterprise.SuperAuditorPortColumn] = Convert.DBNull;
            public bool IsVersionNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.VersionColumn);
            public void SetVersionNull() => this[this.tabletblEnterpriseConfig_Enterprise.VersionColumn] = Convert.DBNull;
            public bool IsZipFilesOlderThanXDaysNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ZipFilesOlderThanXDaysColumn);
            public void SetZipFilesOlderThanXDaysNull() => this[this.tabletblEnterpriseConfig_Enterprise.ZipFilesOlderThanXDaysColumn] = Convert.DBNull;
            public bool IsPurgeReportsOlderThanXDaysNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.PurgeReportsOlderThanXDaysColumn);
            public void SetPurgeReportsOlderThanXDaysNull() => this[this.tabletblEnterpriseConfig_Enterprise.PurgeReportsOlderThanXDaysColumn] = Convert.DBNull;
            public bool IsDeleteConfigBackupFilesOlderThanXDaysNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.DeleteConfigBackupFilesOlderThanXDaysColumn);
            public void SetDeleteConfigBackupFilesOlderThanXDaysNull() => this[this.tabletblEnterpriseConfig_Enterprise.DeleteConfigBackupFilesOlderThanXDaysColumn] = Convert.DBNull;
            public bool IsMaintMinutesNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.MaintMinutesColumn);
            public void SetMaintMinutesNull() => this[this.tabletblEnterpriseConfig_Enterprise.MaintMinutesColumn] = Convert.DBNull;
            public bool IsIsDemoNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsDemoColumn);
            public void SetIsDemoNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsDemoColumn] = Convert.DBNull;
            public bool IsDemoExpiresNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.DemoExpiresColumn);
            public void SetDemoExpiresNull() => this[this.tabletblEnterpriseConfig_Enterprise.DemoExpiresColumn] = Convert.DBNull;
            public bool IsSiteKeyNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.SiteKeyColumn);
            public void SetSiteKeyNull() => this[this.tabletblEnterpriseConfig_Enterprise.SiteKeyColumn] = Convert.DBNull;
            public bool IsIsLicensedNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsLicensedColumn);
            public void SetIsLicensedNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedColumn] = Convert.DBNull;
            public bool IsLicenseMax6120EmployeesNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMax6120EmployeesColumn);
            public void SetLicenseMax6120EmployeesNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMax6120EmployeesColumn] = Convert.DBNull;
            public bool IsLicenseMaxCostAllocationEmployeesNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxCostAllocationEmployeesColumn);
            public void SetLicenseMaxCostAllocationEmployeesNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxCostAllocationEmployeesColumn] = Convert.DBNull;
            public bool IsLicenseMaxCostAllocationMediaServersNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LicenseMaxCostAllocationMediaServersColumn);
            public void SetLicenseMaxCostAllocationMediaServersNull() => this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxCostAllocationMediaServersColumn] = Convert.DBNull;
            public bool IsCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraudNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraudColumn);
            public void SetCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraudNull() => this[this.tabletblEnterpriseConfig_Enterprise.CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraudColumn] = Convert.DBNull;
            public bool IsIsLicensedFor6125Null() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsLicensedFor6125Column);
            public void SetIsLicensedFor6125Null() => this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedFor6125Column] = Convert.DBNull;
            public bool IsPurgeThresholdNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.PurgeThresholdColumn);
            public void SetPurgeThresholdNull() => this[this.tabletblEnterpriseConfig_Enterprise.PurgeThresholdColumn] = Convert.DBNull;
            public bool IsWarnThresholdNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.WarnThresholdColumn);
            public void SetWarnThresholdNull() => this[this.tabletblEnterpriseConfig_Enterprise.WarnThresholdColumn] = Convert.DBNull;
            public bool IsPurgeBackThresholdMBNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.PurgeBackThresholdMBColumn);
            public void SetPurgeBackThresholdMBNull() => this[this.tabletblEnterpriseConfig_Enterprise.PurgeBackThresholdMBColumn] = Convert.DBNull;
            public bool IsPurgingEnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.PurgingEnabledColumn);
            public void SetPurgingEnabledNull() => this[this.tabletblEnterpriseConfig_Enterprise.PurgingEnabledColumn] = Convert.DBNull;
            public bool IsReclaimSQLMemoryAfterPurgeNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ReclaimSQLMemoryAfterPurgeColumn);
            public void SetReclaimSQLMemoryAfterPurgeNull() => this[this.tabletblEnterpriseConfig_Enterprise.ReclaimSQLMemoryAfterPurgeColumn] = Convert.DBNull;
            public bool IsIsLicensedForTrafficReportingNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsLicensedForTrafficReportingColumn);
            public void SetIsLicensedForTrafficReportingNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedForTrafficReportingColumn] = Convert.DBNull;
            public bool IsIsLicensedForSubscriberModuleNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsLicensedForSubscriberModuleColumn);
            public void SetIsLicensedForSubscriberModuleNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedForSubscriberModuleColumn] = Convert.DBNull;
            public bool IsPingPongProtectionMinutesNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.PingPongProtectionMinutesColumn);
            public void SetPingPongProtectionMinutesNull() => this[this.tabletblEnterpriseConfig_Enterprise.PingPongProtectionMinutesColumn] = Convert.DBNull;
            public bool IsExchangeRouterOutboundPortNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ExchangeRouterOutboundPortColumn);
            public void SetExchangeRouterOutboundPortNull() => this[this.tabletblEnterpriseConfig_Enterprise.ExchangeRouterOutboundPortColumn] = Convert.DBNull;
            public bool IsShowWarrantyExpiredSystemMessageNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ShowWarrantyExpiredSystemMessageColumn);
            public void SetShowWarrantyExpiredSystemMessageNull() => this[this.tabletblEnterpriseConfig_Enterprise.ShowWarrantyExpiredSystemMessageColumn] = Convert.DBNull;
            public bool IsNumberOfTrafficTSpansNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.NumberOfTrafficTSpansColumn);
            public void SetNumberOfTrafficTSpansNull() => this[this.tabletblEnterpriseConfig_Enterprise.NumberOfTrafficTSpansColumn] = Convert.DBNull;
            public bool IsNumberOfSubscriberExtnsNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.NumberOfSubscriberExtnsColumn);
            public void SetNumberOfSubscriberExtnsNull() => this[this.tabletblEnterpriseConfig_Enterprise.NumberOfSubscriberExtnsColumn] = Convert.DBNull;
            public bool IsMiTAIProxyServerPortNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.MiTAIProxyServerPortColumn);
            public void SetMiTAIProxyServerPortNull() => this[this.tabletblEnterpriseConfig_Enterprise.MiTAIProxyServerPortColumn] = Convert.DBNull;
            public bool IsEmailNotificationIntervalNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.EmailNotificationIntervalColumn);
            public void SetEmailNotificationIntervalNull() => this[this.tabletblEnterpriseConfig_Enterprise.EmailNotificationIntervalColumn] = Convert.DBNull;
            public bool IsEnableCrticalAlaramNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.EnableCrticalAlaramColumn);
            public void SetEnableCrticalAlaramNull() => this[this.tabletblEnterpriseConfig_Enterprise.EnableCrticalAlaramColumn] = Convert.DBNull;
            public bool IsIsCollectedDigitDisplayOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsCollectedDigitDisplayOnColumn);
            public void SetIsCollectedDigitDisplayOnNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsCollectedDigitDisplayOnColumn] = Convert.DBNull;
            public bool IsIsScreenPopOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsScreenPopOnColumn);
            public void SetIsScreenPopOnNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsScreenPopOnColumn] = Convert.DBNull;
            public bool IsScreenPopTypeNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ScreenPopTypeColumn);
            public void SetScreenPopTypeNull() => this[this.tabletblEnterpriseConfig_Enterprise.ScreenPopTypeColumn] = Convert.DBNull;
            public bool IsIsEmployeeIDAssociatedWithNewAgentsNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithNewAgentsColumn);
            public void SetIsEmployeeIDAssociatedWithNewAgentsNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithNewAgentsColumn] = Convert.DBNull;
            public bool IsIsEmployeeIDAssociatedWithExtensionsNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithExtensionsColumn);
            public void SetIsEmployeeIDAssociatedWithExtensionsNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithExtensionsColumn] = Convert.DBNull;
            public bool IsIsValidationRunNightlyNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsValidationRunNightlyColumn);
            public void SetIsValidationRunNightlyNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsValidationRunNightlyColumn] = Convert.DBNull;
            public bool IsIsLifeCycleReportsOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsLifeCycleReportsOnColumn);
            public void SetIsLifeCycleReportsOnNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsLifeCycleReportsOnColumn] = Convert.DBNull;
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblEnterpriseConfig_Enterprise.CreatedOnColumn] = Convert.DBNull;
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblEnterpriseConfig_Enterprise.ModifiedOnColumn] = Convert.DBNull;
            public bool IsPurgeLifeCycleReportsOlderThanXDaysNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.PurgeLifeCycleReportsOlderThanXDaysColumn);
            public void SetPurgeLifeCycleReportsOlderThanXDaysNull() => this[this.tabletblEnterpriseConfig_Enterprise.PurgeLifeCycleReportsOlderThanXDaysColumn] = Convert.DBNull;
            public bool IsAutoUpdateClientAppsNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.AutoUpdateClientAppsColumn);
            public void SetAutoUpdateClientAppsNull() => this[this.tabletblEnterpriseConfig_Enterprise.AutoUpdateClientAppsColumn] = Convert.DBNull;
            public bool IsScreenpopOnNonACDCallsNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ScreenpopOnNonACDCallsColumn);
            public void SetScreenpopOnNonACDCallsNull() => this[this.tabletblEnterpriseConfig_Enterprise.ScreenpopOnNonACDCallsColumn] = Convert.DBNull;
            public bool IsSyncStampNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.SyncStampColumn);
            public void SetSyncStampNull() => this[this.tabletblEnterpriseConfig_Enterprise.SyncStampColumn] = Convert.DBNull;
            public bool IsMisyncUpdateDeviceNamesNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.MisyncUpdateDeviceNamesColumn);
            public void SetMisyncUpdateDeviceNamesNull() => this[this.tabletblEnterpriseConfig_Enterprise.MisyncUpdateDeviceNamesColumn] = Convert.DBNull;
            public bool IsMisyncIsWriteEnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.MisyncIsWriteEnabledColumn);
            public void SetMisyncIsWriteEnabledNull() => this[this.tabletblEnterpriseConfig_Enterprise.MisyncIsWriteEnabledColumn] = Convert.DBNull;
            public bool IsDeleteTrackingCleanupInDaysNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.DeleteTrackingCleanupInDaysColumn);
            public void SetDeleteTrackingCleanupInDaysNull() => this[this.tabletblEnterpriseConfig_Enterprise.DeleteTrackingCleanupInDaysColumn] = Convert.DBNull;
            public bool IsMisyncWriteDeviceNamesNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.MisyncWriteDeviceNamesColumn);
            public void SetMisyncWriteDeviceNamesNull() => this[this.tabletblEnterpriseConfig_Enterprise.MisyncWriteDeviceNamesColumn] = Convert.DBNull;
            public bool IsScheduleSyncFrequencyNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ScheduleSyncFrequencyColumn);
            public void SetScheduleSyncFrequencyNull() => this[this.tabletblEnterpriseConfig_Enterprise.ScheduleSyncFrequencyColumn] = Convert.DBNull;
            public bool IsVWMDefaultDestinationTypeNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.VWMDefaultDestinationTypeColumn);
            public void SetVWMDefaultDestinationTypeNull() => this[this.tabletblEnterpriseConfig_Enterprise.VWMDefaultDestinationTypeColumn] = Convert.DBNull;
            public bool IsDisplayAccountCodesInCategoriesNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.DisplayAccountCodesInCategoriesColumn);
            public void SetDisplayAccountCodesInCategoriesNull() => this[this.tabletblEnterpriseConfig_Enterprise.DisplayAccountCodesInCategoriesColumn] = Convert.DBNull;
            public bool IsForcedLoginNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ForcedLoginColumn);
            public void SetForcedLoginNull() => this[this.tabletblEnterpriseConfig_Enterprise.ForcedLoginColumn] = Convert.DBNull;
            public bool IsEnableQueueResiliencyNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.EnableQueueResiliencyColumn);
            public void SetEnableQueueResiliencyNull() => this[this.tabletblEnterpriseConfig_Enterprise.EnableQueueResiliencyColumn] = Convert.DBNull;
            public bool IsLimitAgentScopeNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LimitAgentScopeColumn);
            public void SetLimitAgentScopeNull() => this[this.tabletblEnterpriseConfig_Enterprise.LimitAgentScopeColumn] = Convert.DBNull;
            public bool IsFailureAttemptsToActivateQueueResiliencyNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.FailureAttemptsToActivateQueueResiliencyColumn);
            public void SetFailureAttemptsToActivateQueueResiliencyNull() => this[this.tabletblEnterpriseConfig_Enterprise.FailureAttemptsToActivateQueueResiliencyColumn] = Convert.DBNull;
            public bool IsPurgeCDRDataOlderThanXDaysNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.PurgeCDRDataOlderThanXDaysColumn);
            public void SetPurgeCDRDataOlderThanXDaysNull() => this[this.tabletblEnterpriseConfig_Enterprise.PurgeCDRDataOlderThanXDaysColumn] = Convert.DBNull;
            public bool IsPurgeIVRDataOlderThanXDaysNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.PurgeIVRDataOlderThanXDaysColumn);
            public void SetPurgeIVRDataOlderThanXDaysNull() => this[this.tabletblEnterpriseConfig_Enterprise.PurgeIVRDataOlderThanXDaysColumn] = Convert.DBNull;
            public bool IsDisableLdapSearchingNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.DisableLdapSearchingColumn);
            public void SetDisableLdapSearchingNull() => this[this.tabletblEnterpriseConfig_Enterprise.DisableLdapSearchingColumn] = Convert.DBNull;
            public bool IsIsSmartSuggestionsEnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsSmartSuggestionsEnabledColumn);
            public void SetIsSmartSuggestionsEnabledNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsSmartSuggestionsEnabledColumn] = Convert.DBNull;
            public bool IsAuthenticationTypeNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.AuthenticationTypeColumn);
            public void SetAuthenticationTypeNull() => this[this.tabletblEnterpriseConfig_Enterprise.AuthenticationTypeColumn] = Convert.DBNull;
            public bool IsMaxAlarmsPerSupervisorNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.MaxAlarmsPerSupervisorColumn);
            public void SetMaxAlarmsPerSupervisorNull() => this[this.tabletblEnterpriseConfig_Enterprise.MaxAlarmsPerSupervisorColumn] = Convert.DBNull;
            public bool IsMaxAlarmsPerSystemNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.MaxAlarmsPerSystemColumn);
            public void SetMaxAlarmsPerSystemNull() => this[this.tabletblEnterpriseConfig_Enterprise.MaxAlarmsPerSystemColumn] = Convert.DBNull;
            public bool IsEnableDataAnalyticsNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.EnableDataAnalyticsColumn);
            public void SetEnableDataAnalyticsNull() => this[this.tabletblEnterpriseConfig_Enterprise.EnableDataAnalyticsColumn] = Convert.DBNull;
            public bool IsEnableDataAnalyticsManualSummaryNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.EnableDataAnalyticsManualSummaryColumn);
            public void SetEnableDataAnalyticsManualSummaryNull() => this[this.tabletblEnterpriseConfig_Enterprise.EnableDataAnalyticsManualSummaryColumn] = Convert.DBNull;
            public bool IsEnableDataAnalyticsNightlySummaryNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.EnableDataAnalyticsNightlySummaryColumn);
            public void SetEnableDataAnalyticsNightlySummaryNull() => this[this.tabletblEnterpriseConfig_Enterprise.EnableDataAnalyticsNightlySummaryColumn] = Convert.DBNull;
            public bool IsEnableDataAnalyticsKeepCallEventsNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.EnableDataAnalyticsKeepCallEventsColumn);
            public void SetEnableDataAnalyticsKeepCallEventsNull() => this[this.tabletblEnterpriseConfig_Enterprise.EnableDataAnalyticsKeepCallEventsColumn] = Convert.DBNull;
            public bool IsPurgeConsolidatedReportingFactsDataNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.PurgeConsolidatedReportingFactsDataColumn);
            public void SetPurgeConsolidatedReportingFactsDataNull() => this[this.tabletblEnterpriseConfig_Enterprise.PurgeConsolidatedReportingFactsDataColumn] = Convert.DBNull;
            public bool IsPurgeConsolidatedReportingTraceDataNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.PurgeConsolidatedReportingTraceDataColumn);
            public void SetPurgeConsolidatedReportingTraceDataNull() => this[this.tabletblEnterpriseConfig_Enterprise.PurgeConsolidatedReportingTraceDataColumn] = Convert.DBNull;
            public bool IsEnableSmsSupportForVoiceContactsNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.EnableSmsSupportForVoiceContactsColumn);
            public void SetEnableSmsSupportForVoiceContactsNull() => this[this.tabletblEnterpriseConfig_Enterprise.EnableSmsSupportForVoiceContactsColumn] = Convert.DBNull;
            public bool IsNotifyAgentsWhenSilentMonitoredNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.NotifyAgentsWhenSilentMonitoredColumn);
            public void SetNotifyAgentsWhenSilentMonitoredNull() => this[this.tabletblEnterpriseConfig_Enterprise.NotifyAgentsWhenSilentMonitoredColumn] = Convert.DBNull;
        }
        public class tblEnterpriseConfig_EnterpriseRowChangeEvent : EventArgs {
            public tblEnterpriseConfig_EnterpriseRowChangeEvent(tblEnterpriseConfig_EnterpriseRow row, DataRowAction action) { Row = row; Action = action; }
            public tblEnterpriseConfig_EnterpriseRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblEnterpriseConfig_EnterpriseRowChangeEventHandler(object sender, tblEnterpriseConfig_EnterpriseRowChangeEvent e);
        public partial class tblConfig_CountryDataTable : DSYourSite.DSYourSiteTable<tblConfig_CountryRow> {
            public tblConfig_CountryDataTable() : base("tblConfig_Country", "Pkey", typeof(System.Guid), "Name", typeof(string), "CountryCode", typeof(string), "FKRegion", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_CountryDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn CountryCodeColumn => Columns["CountryCode"];
            public DataColumn FKRegionColumn => Columns["FKRegion"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_CountryRow NewtblConfig_CountryRow() => (tblConfig_CountryRow)NewRow();
            public void AddtblConfig_CountryRow(tblConfig_CountryRow row) => Rows.Add(row);
            public void RemovetblConfig_CountryRow(tblConfig_CountryRow row) => Rows.Remove(row);
            public tblConfig_CountryRow FindByPkey(System.Guid Pkey) => (tblConfig_CountryRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_CountryPrefixDataTable : DSYourSite.DSYourSiteTable<tblConfig_CountryPrefixRow> {
            public tblConfig_CountryPrefixDataTable() : base("tblConfig_CountryPrefix", "Pkey", typeof(int), "FKCountry", typeof(System.Guid), "Prefix", typeof(string), "IsNational", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_CountryPrefixDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKCountryColumn => Columns["FKCountry"];
            public DataColumn PrefixColumn => Columns["Prefix"];
            public DataColumn IsNationalColumn => Columns["IsNational"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_CountryPrefixRow NewtblConfig_CountryPrefixRow() => (tblConfig_CountryPrefixRow)NewRow();
            public void AddtblConfig_CountryPrefixRow(tblConfig_CountryPrefixRow row) => Rows.Add(row);
            public void RemovetblConfig_CountryPrefixRow(tblConfig_CountryPrefixRow row) => Rows.Remove(row);
            public tblConfig_CountryPrefixRow FindByPkey(int Pkey) => (tblConfig_CountryPrefixRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_DeleteTrackingDataTable : DSYourSite.DSYourSiteTable<tblConfig_DeleteTrackingRow> {
            public tblConfig_DeleteTrackingDataTable() : base("tblConfig_DeleteTracking", "Pkey", typeof(System.Guid), "Tablename", typeof(string), "DeletedRecordId1", typeof(System.Guid), "DeletedRecordId2", typeof(System.Guid), "DeletedRecordId3", typeof(System.Guid), "DeletedRecordIdTypeInt1", typeof(int), "DeletedRecordIdTypeInt2", typeof(int), "DeletedRecordIdTypeInt3", typeof(int), "DeletedOn", typeof(System.DateTime), "DeletedByClientId", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_DeleteTrackingDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn TablenameColumn => Columns["Tablename"];
            public DataColumn DeletedRecordId1Column => Columns["DeletedRecordId1"];
            public DataColumn DeletedRecordId2Column => Columns["DeletedRecordId2"];
            public DataColumn DeletedRecordId3Column => Columns["DeletedRecordId3"];
            public DataColumn DeletedRecordIdTypeInt1Column => Columns["DeletedRecordIdTypeInt1"];
            public DataColumn DeletedRecordIdTypeInt2Column => Columns["DeletedRecordIdTypeInt2"];
            public DataColumn DeletedRecordIdTypeInt3Column => Columns["DeletedRecordIdTypeInt3"];
            public DataColumn DeletedOnColumn => Columns["DeletedOn"];
            public DataColumn DeletedByClientIdColumn => Columns["DeletedByClientId"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_DeleteTrackingRow NewtblConfig_DeleteTrackingRow() => (tblConfig_DeleteTrackingRow)NewRow();
            public void AddtblConfig_DeleteTrackingRow(tblConfig_DeleteTrackingRow row) => Rows.Add(row);
            public void RemovetblConfig_DeleteTrackingRow(tblConfig_DeleteTrackingRow row) => Rows.Remove(row);
            public tblConfig_DeleteTrackingRow FindByPkey(System.Guid Pkey) => (tblConfig_DeleteTrackingRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_DeleteTrackingRow {
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_DeleteTracking.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_DeleteTracking.PkeyColumn] = Convert.DBNull;
            public bool IsTablenameNull() => this.IsNull(this.tabletblConfig_DeleteTracking.TablenameColumn);
            public void SetTablenameNull() => this[this.tabletblConfig_DeleteTracking.TablenameColumn] = Convert.DBNull;
            public bool IsDeletedOnNull() => this.IsNull(this.tabletblConfig_DeleteTracking.DeletedOnColumn);
            public void SetDeletedOnNull() => this[this.tabletblConfig_DeleteTracking.DeletedOnColumn] = Convert.DBNull;
            public bool IsDeletedByClientIdNull() => this.IsNull(this.tabletblConfig_DeleteTracking.DeletedByClientIdColumn);
            public void SetDeletedByClientIdNull() => this[this.tabletblConfig_DeleteTracking.DeletedByClientIdColumn] = Convert.DBNull;
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_DeleteTracking.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_DeleteTracking.CreatedOnColumn] = Convert.DBNull;
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_DeleteTracking.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_DeleteTracking.ModifiedOnColumn] = Convert.DBNull;
        }
        public partial class tblConfig_RegionDataTable : DSYourSite.DSYourSiteTable<tblConfig_RegionRow> {
            public tblConfig_RegionDataTable() : base("tblConfig_Region", "Pkey", typeof(System.Guid), "Name", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_RegionDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_RegionRow NewtblConfig_RegionRow() => (tblConfig_RegionRow)NewRow();
            public void AddtblConfig_RegionRow(tblConfig_RegionRow row) => Rows.Add(row);
            public void RemovetblConfig_RegionRow(tblConfig_RegionRow row) => Rows.Remove(row);
            public tblConfig_RegionRow FindByPkey(System.Guid Pkey) => (tblConfig_RegionRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_RegionRow {
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_Region.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_Region.PkeyColumn] = Convert.DBNull;
            public bool IsNameNull() => this.IsNull(this.tabletblConfig_Region.NameColumn);
            public void SetNameNull() => this[this.tabletblConfig_Region.NameColumn] = Convert.DBNull;
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_Region.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_Region.CreatedOnColumn] = Convert.DBNull;
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_Region.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_Region.CreatedByColumn] = Convert.DBNull;
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_Region.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_Region.ModifiedOnColumn] = Convert.DBNull;
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_Region.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_Region.ModifiedByColumn] = Convert.DBNull;
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_Region.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_Region.CreatedByClientIdColumn] = Convert.DBNull;
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_Region.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_Region.ModifiedByClientIdColumn] = Convert.DBNull;
        }
        public partial class tblConfig_CityExchangeDataTable : DSYourSite.DSYourSiteTable<tblConfig_CityExchangeRow> {
            public tblConfig_CityExchangeDataTable() : base("tblConfig_CityExchange", "HideInReports", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "FKAreaCode", typeof(System.Guid), "Name", typeof(string), "ContactName", typeof(string), "Pkey", typeof(System.Guid), "CityExchangeCode", typeof(string), "IsCity", typeof(bool), "UserDefined", typeof(bool)) { }
            internal tblConfig_CityExchangeDataTable(DataTable table) : base(table) { }
            public DataColumn HideInReportsColumn => Columns["HideInReports"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn FKAreaCodeColumn => Columns["FKAreaCode"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn ContactNameColumn => Columns["ContactName"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn CityExchangeCodeColumn => Columns["CityExchangeCode"];
            public DataColumn IsCityColumn => Columns["IsCity"];
            public DataColumn UserDefinedColumn => Columns["UserDefined"];
            public tblConfig_CityExchangeRow NewtblConfig_CityExchangeRow() => (tblConfig_CityExchangeRow)NewRow();
            public void AddtblConfig_CityExchangeRow(tblConfig_CityExchangeRow row) => Rows.Add(row);
            public void RemovetblConfig_CityExchangeRow(tblConfig_CityExchangeRow row) => Rows.Remove(row);
            public tblConfig_CityExchangeRow FindByPkey(System.Guid Pkey) => (tblConfig_CityExchangeRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_CityExchangeRow {
            private tblConfig_CityExchangeDataTable tabletblConfig_CityExchange;
            internal tblConfig_CityExchangeRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_CityExchange = (tblConfig_CityExchangeDataTable)this.Table; }
            public bool IsHideInReportsNull() => this.IsNull(this.tabletblConfig_CityExchange.HideInReportsColumn);
            public void SetHideInReportsNull() => this[this.tabletblConfig_CityExchange.HideInReportsColumn] = Convert.DBNull;
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_CityExchange.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_CityExchange.CreatedOnColumn] = Convert.DBNull;
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_CityExchange.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_CityExchange.ModifiedOnColumn] = Convert.DBNull;
            public System.Guid FKAreaCode { get => (System.Guid)this[this.tabletblConfig_CityExchange.FKAreaCodeColumn]; set => this[this.tabletblConfig_CityExchange.FKAreaCodeColumn] = value; }
            public string Name { get => (string)this[this.tabletblConfig_CityExchange.NameColumn]; set => this[this.tabletblConfig_CityExchange.NameColumn] = value; }
            public string ContactName { get => (string)this[this.tabletblConfig_CityExchange.ContactNameColumn]; set => this[this.tabletblConfig_CityExchange.ContactNameColumn] = value; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_CityExchange.PkeyColumn]; set => this[this.tabletblConfig_CityExchange.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_CityExchange.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_CityExchange.PkeyColumn] = Convert.DBNull;
            public string CityExchangeCode { get => (string)this[this.tabletblConfig_CityExchange.CityExchangeCodeColumn]; set => this[this.tabletblConfig_CityExchange.CityExchangeCodeColumn] = value; }
            public bool IsCityExchangeCodeNull() => this.IsNull(this.tabletblConfig_CityExchange.CityExchangeCodeColumn);
            public void SetCityExchangeCodeNull() => this[this.tabletblConfig_CityExchange.CityExchangeCodeColumn] = Convert.DBNull;
            public bool IsCity { get => (bool)this[this.tabletblConfig_CityExchange.IsCityColumn]; set => this[this.tabletblConfig_CityExchange.IsCityColumn] = value; }
            public bool IsIsCityNull() => this.IsNull(this.tabletblConfig_CityExchange.IsCityColumn);
            public void SetIsCityNull() => this[this.tabletblConfig_CityExchange.IsCityColumn] = Convert.DBNull;
            public bool UserDefined { get => (bool)this[this.tabletblConfig_CityExchange.UserDefinedColumn]; set => this[this.tabletblConfig_CityExchange.UserDefinedColumn] = value; }
            public bool IsUserDefinedNull() => this.IsNull(this.tabletblConfig_CityExchange.UserDefinedColumn);
            public void SetUserDefinedNull() => this[this.tabletblConfig_CityExchange.UserDefinedColumn] = Convert.DBNull;
        }
        public partial class tblConfig_AreaCityCodeDataTable : DSYourSite.DSYourSiteTable<tblConfig_AreaCityCodeRow> {
            public tblConfig_AreaCityCodeDataTable() : base("tblConfig_AreaCityCode", "Pkey", typeof(System.Guid), "FKCountry", typeof(System.Guid), "Name", typeof(string), "AreaCityCode", typeof(string), "UserDefined", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "TimeZoneId", typeof(int), "FKSite", typeof(System.Guid)) { }
            internal tblConfig_AreaCityCodeDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKCountryColumn => Columns["FKCountry"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn AreaCityCodeColumn => Columns["AreaCityCode"];
            public DataColumn UserDefinedColumn => Columns["UserDefined"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn TimeZoneIdColumn => Columns["TimeZoneId"];
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public tblConfig_AreaCityCodeRow NewtblConfig_AreaCityCodeRow() => (tblConfig_AreaCityCodeRow)NewRow();
            public void AddtblConfig_AreaCityCodeRow(tblConfig_AreaCityCodeRow row) => Rows.Add(row);
            public void RemovetblConfig_AreaCityCodeRow(tblConfig_AreaCityCodeRow row) => Rows.Remove(row);
            public tblConfig_AreaCityCodeRow FindByPkey(System.Guid Pkey) => (tblConfig_AreaCityCodeRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_AreaCityCodeRow : DataRow {
            private tblConfig_AreaCityCodeDataTable tabletblConfig_AreaCityCode;
            internal tblConfig_AreaCityCodeRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_AreaCityCode = (tblConfig_AreaCityCodeDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_AreaCityCode.PkeyColumn]; set => this[this.tabletblConfig_AreaCityCode.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_AreaCityCode.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_AreaCityCode.PkeyColumn] = Convert.DBNull;
            public System.Guid FKCountry { get => (System.Guid)this[this.tabletblConfig_AreaCityCode.FKCountryColumn]; set => this[this.tabletblConfig_AreaCityCode.FKCountryColumn] = value; }
            public bool IsFKCountryNull() => this.IsNull(this.tabletblConfig_AreaCityCode.FKCountryColumn);
            public void SetFKCountryNull() => this[this.tabletblConfig_AreaCityCode.FKCountryColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tabletblConfig_AreaCityCode.NameColumn]; set => this[this.tabletblConfig_AreaCityCode.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tabletblConfig_AreaCityCode.NameColumn);
            public void SetNameNull() => this[this.tabletblConfig_AreaCityCode.NameColumn] = Convert.DBNull;
            public string AreaCityCode { get => (string)this[this.tabletblConfig_AreaCityCode.AreaCityCodeColumn]; set => this[this.tabletblConfig_AreaCityCode.AreaCityCodeColumn] = value; }
            public bool IsAreaCityCodeNull() => this.IsNull(this.tabletblConfig_AreaCityCode.AreaCityCodeColumn);
            public void SetAreaCityCodeNull() => this[this.tabletblConfig_AreaCityCode.AreaCityCodeColumn] = Convert.DBNull;
            public bool UserDefined { get => (bool)this[this.tabletblConfig_AreaCityCode.UserDefinedColumn]; set => this[this.tabletblConfig_AreaCityCode.UserDefinedColumn] = value; }
            public bool IsUserDefinedNull() => this.IsNull(this.tabletblConfig_AreaCityCode.UserDefinedColumn);
            public void SetUserDefinedNull() => this[this.tabletblConfig_AreaCityCode.UserDefinedColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_AreaCityCode.CreatedOnColumn]; set => this[this.tabletblConfig_AreaCityCode.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_AreaCityCode.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_AreaCityCode.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_AreaCityCode.CreatedByColumn]; set => this[this.tabletblConfig_AreaCityCode.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_AreaCityCode.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_AreaCityCode.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_AreaCityCode.ModifiedOnColumn]; set => this[this.tabletblConfig_AreaCityCode.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_AreaCityCode.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_AreaCityCode.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_AreaCityCode.ModifiedByColumn]; set => this[this.tabletblConfig_AreaCityCode.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_AreaCityCode.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_AreaCityCode.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_AreaCityCode.CreatedByClientIdColumn]; set => this[this.tabletblConfig_AreaCityCode.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_AreaCityCode.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_AreaCityCode.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_AreaCityCode.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_AreaCityCode.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_AreaCityCode.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_AreaCityCode.ModifiedByClientIdColumn] = Convert.DBNull;
            public int TimeZoneId { get => (int)this[this.tabletblConfig_AreaCityCode.TimeZoneIdColumn]; set => this[this.tabletblConfig_AreaCityCode.TimeZoneIdColumn] = value; }
            public bool IsTimeZoneIdNull() => this.IsNull(this.tabletblConfig_AreaCityCode.TimeZoneIdColumn);
            public void SetTimeZoneIdNull() => this[this.tabletblConfig_AreaCityCode.TimeZoneIdColumn] = Convert.DBNull;
            public System.Guid FKSite { get => (System.Guid)this[this.tabletblConfig_AreaCityCode.FKSiteColumn]; set => this[this.tabletblConfig_AreaCityCode.FKSiteColumn] = value; }
            public bool IsFKSiteNull() => this.IsNull(this.tabletblConfig_AreaCityCode.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblConfig_AreaCityCode.FKSiteColumn] = Convert.DBNull;
        }
        private tblEnterpriseConfig_EnterpriseDataTable tabletblEnterpriseConfig_Enterprise;
        public tblEnterpriseConfig_EnterpriseDataTable tblEnterpriseConfig_Enterprise => this.tabletblEnterpriseConfig_Enterprise;
        private tblConfig_CountryDataTable tabletblConfig_Country;
        public tblConfig_CountryDataTable tblConfig_Country => this.tabletblConfig_Country;
        private tblConfig_CountryPrefixDataTable tabletblConfig_CountryPrefix;
        public tblConfig_CountryPrefixDataTable tblConfig_CountryPrefix => this.tabletblConfig_CountryPrefix;
        private tblConfig_DeleteTrackingDataTable tabletblConfig_DeleteTracking;
        public tblConfig_DeleteTrackingDataTable tblConfig_DeleteTracking => this.tabletblConfig_DeleteTracking;
        private tblConfig_RegionDataTable tabletblConfig_Region;
        public tblConfig_RegionDataTable tblConfig_Region => this.tabletblConfig_Region;
        private tblConfig_CityExchangeDataTable tabletblConfig_CityExchange;
        public tblConfig_CityExchangeDataTable tblConfig_CityExchange => this.tabletblConfig_CityExchange;
        private tblConfig_AreaCityCodeDataTable tabletblConfig_AreaCityCode;
        public tblConfig_AreaCityCodeDataTable tblConfig_AreaCityCode => this.tabletblConfig_AreaCityCode;
        private void InitClass() {
            this.DataSetName = "DSPhoneNumbers"; this.Namespace = "http://tempuri.org/DSPhoneNumbers.xsd"; this.EnforceConstraints = false;
            base.Tables.Add(this.tabletblEnterpriseConfig_Enterprise = new tblEnterpriseConfig_EnterpriseDataTable());
            base.Tables.Add(this.tabletblConfig_Country = new tblConfig_CountryDataTable());
            base.Tables.Add(this.tabletblConfig_CountryPrefix = new tblConfig_CountryPrefixDataTable());
            base.Tables.Add(this.tabletblConfig_DeleteTracking = new tblConfig_DeleteTrackingDataTable());
            base.Tables.Add(this.tabletblConfig_Region = new tblConfig_RegionDataTable());
            base.Tables.Add(this.tabletblConfig_CityExchange = new tblConfig_CityExchangeDataTable());
            base.Tables.Add(this.tabletblConfig_AreaCityCode = new tblConfig_AreaCityCodeDataTable());
        }
        internal void InitVars() {
            this.tabletblEnterpriseConfig_Enterprise = (tblEnterpriseConfig_EnterpriseDataTable)base.Tables["tblEnterpriseConfig_Enterprise"];
            this.tabletblConfig_Country = (tblConfig_CountryDataTable)base.Tables["tblConfig_Country"];
            this.tabletblConfig_CountryPrefix = (tblConfig_CountryPrefixDataTable)base.Tables["tblConfig_CountryPrefix"];
            this.tabletblConfig_DeleteTracking = (tblConfig_DeleteTrackingDataTable)base.Tables["tblConfig_DeleteTracking"];
            this.tabletblConfig_Region = (tblConfig_RegionDataTable)base.Tables["tblConfig_Region"];
            this.tabletblConfig_CityExchange = (tblConfig_CityExchangeDataTable)base.Tables["tblConfig_CityExchange"];
            this.tabletblConfig_AreaCityCode = (tblConfig_AreaCityCodeDataTable)base.Tables["tblConfig_AreaCityCode"];
        }
        public DSPhoneNumbers() { this.BeginInit(); this.InitClass(); this.EndInit(); }
    }
}
