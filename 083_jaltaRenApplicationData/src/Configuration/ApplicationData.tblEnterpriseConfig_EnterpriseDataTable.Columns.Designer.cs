namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary> 
        public partial class tblEnterpriseConfig_EnterpriseDataTable : global::System.Data.TypedTableBase<tblEnterpriseConfig_EnterpriseRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Maintenace_StartStopSQLColumn {
                get {
                    return this.columnMaintenace_StartStopSQL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Maintenance_StartStopIISColumn {
                get {
                    return this.columnMaintenance_StartStopIIS;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SuperAdvisorPortColumn {
                get {
                    return this.columnSuperAdvisorPort;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SuperAuditorPortColumn {
                get {
                    return this.columnSuperAuditorPort;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VersionColumn {
                get {
                    return this.columnVersion;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ZipFilesOlderThanXDaysColumn {
                get {
                    return this.columnZipFilesOlderThanXDays;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PurgeReportsOlderThanXDaysColumn {
                get {
                    return this.columnPurgeReportsOlderThanXDays;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DeleteConfigBackupFilesOlderThanXDaysColumn {
                get {
                    return this.columnDeleteConfigBackupFilesOlderThanXDays;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaintMinutesColumn {
                get {
                    return this.columnMaintMinutes;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsDemoColumn {
                get {
                    return this.columnIsDemo;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DemoExpiresColumn {
                get {
                    return this.columnDemoExpires;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SiteKeyColumn {
                get {
                    return this.columnSiteKey;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsLicensedColumn {
                get {
                    return this.columnIsLicensed;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LicenseMax6120EmployeesColumn {
                get {
                    return this.columnLicenseMax6120Employees;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LicenseMaxCostAllocationEmployeesColumn {
                get {
                    return this.columnLicenseMaxCostAllocationEmployees;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LicenseMaxCostAllocationMediaServersColumn {
                get {
                    return this.columnLicenseMaxCostAllocationMediaServers;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraudColumn {
                get {
                    return this.columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsLicensedFor6125Column {
                get {
                    return this.columnIsLicensedFor6125;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PurgeThresholdColumn {
                get {
                    return this.columnPurgeThreshold;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn WarnThresholdColumn {
                get {
                    return this.columnWarnThreshold;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PurgeBackThresholdMBColumn {
                get {
                    return this.columnPurgeBackThresholdMB;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PurgingEnabledColumn {
                get {
                    return this.columnPurgingEnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReclaimSQLMemoryAfterPurgeColumn {
                get {
                    return this.columnReclaimSQLMemoryAfterPurge;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsLicensedForTrafficReportingColumn {
                get {
                    return this.columnIsLicensedForTrafficReporting;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsLicensedForSubscriberModuleColumn {
                get {
                    return this.columnIsLicensedForSubscriberModule;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AdminEmailAddressColumn {
                get {
                    return this.columnAdminEmailAddress;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CorporateLogoURLColumn {
                get {
                    return this.columnCorporateLogoURL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PingPongProtectionMinutesColumn {
                get {
                    return this.columnPingPongProtectionMinutes;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ExchangeRouterOutboundPortColumn {
                get {
                    return this.columnExchangeRouterOutboundPort;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ShowWarrantyExpiredSystemMessageColumn {
                get {
                    return this.columnShowWarrantyExpiredSystemMessage;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NumberOfTrafficTSpansColumn {
                get {
                    return this.columnNumberOfTrafficTSpans;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NumberOfSubscriberExtnsColumn {
                get {
                    return this.columnNumberOfSubscriberExtns;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MiTAIProxyServerPortColumn {
                get {
                    return this.columnMiTAIProxyServerPort;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SMTPServerAssociatedColumn {
                get {
                    return this.columnSMTPServerAssociated;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EmailNotificationIntervalColumn {
                get {
                    return this.columnEmailNotificationInterval;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EnableCrticalAlaramColumn {
                get {
                    return this.columnEnableCrticalAlaram;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EmployeePkeyColumn {
                get {
                    return this.columnEmployeePkey;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsCollectedDigitDisplayOnColumn {
                get {
                    return this.columnIsCollectedDigitDisplayOn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsScreenPopOnColumn {
                get {
                    return this.columnIsScreenPopOn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ScreenPopTypeColumn {
                get {
                    return this.columnScreenPopType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CommandLineValueColumn {
                get {
                    return this.columnCommandLineValue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsEmployeeIDAssociatedWithNewAgentsColumn {
                get {
                    return this.columnIsEmployeeIDAssociatedWithNewAgents;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsEmployeeIDAssociatedWithExtensionsColumn {
                get {
                    return this.columnIsEmployeeIDAssociatedWithExtensions;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsValidationRunNightlyColumn {
                get {
                    return this.columnIsValidationRunNightly;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsLifeCycleReportsOnColumn {
                get {
                    return this.columnIsLifeCycleReportsOn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreatedOnColumn {
                get {
                    return this.columnCreatedOn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreatedByColumn {
                get {
                    return this.columnCreatedBy;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ModifiedOnColumn {
                get {
                    return this.columnModifiedOn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ModifiedByColumn {
                get {
                    return this.columnModifiedBy;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PurgeLifeCycleReportsOlderThanXDaysColumn {
                get {
                    return this.columnPurgeLifeCycleReportsOlderThanXDays;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AutoUpdateClientAppsColumn {
                get {
                    return this.columnAutoUpdateClientApps;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ScreenpopOnNonACDCallsColumn {
                get {
                    return this.columnScreenpopOnNonACDCalls;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreatedByClientIdColumn {
                get {
                    return this.columnCreatedByClientId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ModifiedByClientIdColumn {
                get {
                    return this.columnModifiedByClientId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SyncStampColumn {
                get {
                    return this.columnSyncStamp;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MisyncUpdateDeviceNamesColumn {
                get {
                    return this.columnMisyncUpdateDeviceNames;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MisyncIsWriteEnabledColumn {
                get {
                    return this.columnMisyncIsWriteEnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DeleteTrackingCleanupInDaysColumn {
                get {
                    return this.columnDeleteTrackingCleanupInDays;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MisyncWriteDeviceNamesColumn {
                get {
                    return this.columnMisyncWriteDeviceNames;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ActiveDirectorySyncPathsColumn {
                get {
                    return this.columnActiveDirectorySyncPaths;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ScheduleSyncFrequencyColumn {
                get {
                    return this.columnScheduleSyncFrequency;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MisyncFKDefaultSiteColumn {
                get {
                    return this.columnMisyncFKDefaultSite;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MisyncFKDefaultSecurityRoleColumn {
                get {
                    return this.columnMisyncFKDefaultSecurityRole;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UPiQEnabledColumn {
                get {
                    return this.columnUPiQEnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VWMDefaultDestinationColumn {
                get {
                    return this.columnVWMDefaultDestination;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VWMDefaultDestinationTypeColumn {
                get {
                    return this.columnVWMDefaultDestinationType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MisyncFKDefaultScheduleColumn {
                get {
                    return this.columnMisyncFKDefaultSchedule;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DisplayAccountCodesInCategoriesColumn {
                get {
                    return this.columnDisplayAccountCodesInCategories;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MediaDirectoryColumn {
                get {
                    return this.columnMediaDirectory;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ForcedLoginColumn {
                get {
                    return this.columnForcedLogin;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EnableQueueResiliencyColumn {
                get {
                    return this.columnEnableQueueResiliency;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LimitAgentScopeColumn {
                get {
                    return this.columnLimitAgentScope;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GlobalResilientDNColumn {
                get {
                    return this.columnGlobalResilientDN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FailureAttemptsToActivateQueueResiliencyColumn {
                get {
                    return this.columnFailureAttemptsToActivateQueueResiliency;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LanguageColumn {
                get {
                    return this.columnLanguage;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UseSiteBasedSecurityColumn {
                get {
                    return this.columnUseSiteBasedSecurity;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PurgeCDRDataOlderThanXDaysColumn {
                get {
                    return this.columnPurgeCDRDataOlderThanXDays;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ExternalIPColumn {
                get {
                    return this.columnExternalIP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PurgeIVRDataOlderThanXDaysColumn {
                get {
                    return this.columnPurgeIVRDataOlderThanXDays;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DisableLdapSearchingColumn {
                get {
                    return this.columnDisableLdapSearching;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsSmartSuggestionsEnabledColumn {
                get {
                    return this.columnIsSmartSuggestionsEnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AuthenticationTypeColumn {
                get {
                    return this.columnAuthenticationType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaxAlarmsPerSupervisorColumn {
                get {
                    return this.columnMaxAlarmsPerSupervisor;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaxAlarmsPerSystemColumn {
                get {
                    return this.columnMaxAlarmsPerSystem;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EnableDataAnalyticsColumn {
                get {
                    return this.columnEnableDataAnalytics;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EnableDataAnalyticsManualSummaryColumn {
                get {
                    return this.columnEnableDataAnalyticsManualSummary;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EnableDataAnalyticsNightlySummaryColumn {
                get {
                    return this.columnEnableDataAnalyticsNightlySummary;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EnableDataAnalyticsKeepCallEventsColumn {
                get {
                    return this.columnEnableDataAnalyticsKeepCallEvents;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PurgeConsolidatedReportingFactsDataColumn {
                get {
                    return this.columnPurgeConsolidatedReportingFactsData;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PurgeConsolidatedReportingTraceDataColumn {
                get {
                    return this.columnPurgeConsolidatedReportingTraceData;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EnableSmsSupportForVoiceContactsColumn {
                get {
                    return this.columnEnableSmsSupportForVoiceContacts;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NotifyAgentsWhenSilentMonitoredColumn {
                get {
                    return this.columnNotifyAgentsWhenSilentMonitored;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_EnterpriseRow this[int index] {
                get {
                    return ((tblEnterpriseConfig_EnterpriseRow)(this.Rows[index]));
                }
            }
            
            public event tblEnterpriseConfig_EnterpriseRowChangeEventHandler tblEnterpriseConfig_EnterpriseRowChanging;
            
            public event tblEnterpriseConfig_EnterpriseRowChangeEventHandler tblEnterpriseConfig_EnterpriseRowChanged;
            
            public event tblEnterpriseConfig_EnterpriseRowChangeEventHandler tblEnterpriseConfig_EnterpriseRowDeleting;
            
            public event tblEnterpriseConfig_EnterpriseRowChangeEventHandler tblEnterpriseConfig_EnterpriseRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtblEnterpriseConfig_EnterpriseRow(tblEnterpriseConfig_EnterpriseRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_EnterpriseRow AddtblEnterpriseConfig_EnterpriseRow(System.Guid Pkey, string Name, System.DateTime LastModified, string LicenseSerialNumber, int LicenseMaxVoice, int LicenseMaxVoiceMiTAI, int LicenseMaxiQueue, int LicenseMaxEmail, int LicenseMaxOpenMedia, int LicenseMaxMultiMediaAgents, int LicenseMaxKnowledgeBase, int LicenseMaxChat, int LicenseMaxWebCollaboration, System.DateTime LicenseMaintenanceExpires, string ServerIPAddress, int ServerAlternateHTTPPort, bool ServerIsUsingSSL, bool Maintenace_StartStopSQL, bool Maintenance_StartStopIIS, int SuperAdvisorPort, int SuperAuditorPort, string Version, int ZipFilesOlderThanXDays, int PurgeReportsOlderThanXDays, int DeleteConfigBackupFilesOlderThanXDays, int MaintMinutes, int IsDemo, System.DateTime DemoExpires, string SiteKey, int IsLicensed, int LicenseMax6120Employees, int LicenseMaxCostAllocationEmployees, int LicenseMaxCostAllocationMediaServers, decimal CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud, bool IsLicensedFor6125, int PurgeThreshold, int WarnThreshold, int PurgeBackThresholdMB, bool PurgingEnabled, bool ReclaimSQLMemoryAfterPurge, bool IsLicensedForTrafficReporting, bool IsLicensedForSubscriberModule, string AdminEmailAddress, string CorporateLogoURL, int PingPongProtectionMinutes, int ExchangeRouterOutboundPort, bool ShowWarrantyExpiredSystemMessage, int NumberOfTrafficTSpans, int NumberOfSubscriberExtns, int MiTAIProxyServerPort, System.Guid SMTPServerAssociated, int EmailNotificationInterval, bool EnableCrticalAlaram, System.Guid EmployeePkey, bool IsCollectedDigitDisplayOn, bool IsScreenPopOn, int ScreenPopType, string CommandLineValue, bool IsEmployeeIDAssociatedWithNewAgents, bool IsEmployeeIDAssociatedWithExtensions, bool IsValidationRunNightly, bool IsLifeCycleReportsOn, System.DateTime CreatedOn, string CreatedBy, System.DateTime ModifiedOn, string ModifiedBy, int PurgeLifeCycleReportsOlderThanXDays, bool AutoUpdateClientApps, bool ScreenpopOnNonACDCalls, System.Guid CreatedByClientId, System.Guid ModifiedByClientId, System.Guid SyncStamp, bool MisyncUpdateDeviceNames, bool MisyncIsWriteEnabled, int DeleteTrackingCleanupInDays, bool MisyncWriteDeviceNames, string ActiveDirectorySyncPaths, string ScheduleSyncFrequency, tblEnterpriseConfig_SiteRow parenttblEnterpriseConfig_SiteRowBytblEnterpriseConfig_Site_tblEnterpriseConfig_Enterprise_fk_constraint, tblSecurity_RoleRow parenttblSecurity_RoleRowBytblSecurity_Role_tblEnterpriseConfig_Enterprise_fk_constraint, bool UPiQEnabled, string VWMDefaultDestination, int VWMDefaultDestinationType, tblConfig_ScheduleRow parenttblConfig_ScheduleRowBytblConfig_Schedule_tblEnterpriseConfig_Enterprise_fk_constraint, bool DisplayAccountCodesInCategories, string MediaDirectory, bool ForcedLogin, bool EnableQueueResiliency, bool LimitAgentScope, string GlobalResilientDN, int FailureAttemptsToActivateQueueResiliency, string Language, bool UseSiteBasedSecurity, int PurgeCDRDataOlderThanXDays, string ExternalIP, int PurgeIVRDataOlderThanXDays, bool DisableLdapSearching, bool IsSmartSuggestionsEnabled, int AuthenticationType, int MaxAlarmsPerSupervisor, int MaxAlarmsPerSystem, bool EnableDataAnalytics, bool EnableDataAnalyticsManualSummary, bool EnableDataAnalyticsNightlySummary, bool EnableDataAnalyticsKeepCallEvents, int PurgeConsolidatedReportingFactsData, int PurgeConsolidatedReportingTraceData, bool EnableSmsSupportForVoiceContacts, bool NotifyAgentsWhenSilentMonitored) {
                tblEnterpriseConfig_EnterpriseRow rowtblEnterpriseConfig_EnterpriseRow = ((tblEnterpriseConfig_EnterpriseRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Pkey,
                        Name,
                        LastModified,
                        LicenseSerialNumber,
                        LicenseMaxVoice,
                        LicenseMaxVoiceMiTAI,
                        LicenseMaxiQueue,
                        LicenseMaxEmail,
                        LicenseMaxOpenMedia,
                        LicenseMaxMultiMediaAgents,
                        LicenseMaxKnowledgeBase,
                        LicenseMaxChat,
                        LicenseMaxWebCollaboration,
                        LicenseMaintenanceExpires,
                        ServerIPAddress,
                        ServerAlternateHTTPPort,
                        ServerIsUsingSSL,
                        Maintenace_StartStopSQL,
                        Maintenance_StartStopIIS,
                        SuperAdvisorPort,
                        SuperAuditorPort,
                        Version,
                        ZipFilesOlderThanXDays,
                        PurgeReportsOlderThanXDays,
                        DeleteConfigBackupFilesOlderThanXDays,
                        MaintMinutes,
                        IsDemo,
                        DemoExpires,
                        SiteKey,
                        IsLicensed,
                        LicenseMax6120Employees,
                        LicenseMaxCostAllocationEmployees,
                        LicenseMaxCostAllocationMediaServers,
                        CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud,
                        IsLicensedFor6125,
                        PurgeThreshold,
                        WarnThreshold,
                        PurgeBackThresholdMB,
                        PurgingEnabled,
                        ReclaimSQLMemoryAfterPurge,
                        IsLicensedForTrafficReporting,
                        IsLicensedForSubscriberModule,
                        AdminEmailAddress,
                        CorporateLogoURL,
                        PingPongProtectionMinutes,
                        ExchangeRouterOutboundPort,
                        ShowWarrantyExpiredSystemMessage,
                        NumberOfTrafficTSpans,
                        NumberOfSubscriberExtns,
                        MiTAIProxyServerPort,
                        SMTPServerAssociated,
                        EmailNotificationInterval,
                        EnableCrticalAlaram,
                        EmployeePkey,
                        IsCollectedDigitDisplayOn,
                        IsScreenPopOn,
                        ScreenPopType,
                        CommandLineValue,
                        IsEmployeeIDAssociatedWithNewAgents,
                        IsEmployeeIDAssociatedWithExtensions,
                        IsValidationRunNightly,
                        IsLifeCycleReportsOn,
                        CreatedOn,
                        CreatedBy,
                        ModifiedOn,
                        ModifiedBy,
                        PurgeLifeCycleReportsOlderThanXDays,
                        AutoUpdateClientApps,
                        ScreenpopOnNonACDCalls,
                        CreatedByClientId,
                        ModifiedByClientId,
                        SyncStamp,
                        MisyncUpdateDeviceNames,
                        MisyncIsWriteEnabled,
                        DeleteTrackingCleanupInDays,
                        MisyncWriteDeviceNames,
                        ActiveDirectorySyncPaths,
                        ScheduleSyncFrequency,
                        null,
                        null,
                        UPiQEnabled,
                        VWMDefaultDestination,
                        VWMDefaultDestinationType,
                        null,
                        DisplayAccountCodesInCategories,
                        MediaDirectory,
                        ForcedLogin,
                        EnableQueueResiliency,
                        LimitAgentScope,
                        GlobalResilientDN,
                        FailureAttemptsToActivateQueueResiliency,
                        Language,
                        UseSiteBasedSecurity,
                        PurgeCDRDataOlderThanXDays,
                        ExternalIP,
                        PurgeIVRDataOlderThanXDays,
                        DisableLdapSearching,
                        IsSmartSuggestionsEnabled,
                        AuthenticationType,
                        MaxAlarmsPerSupervisor,
                        MaxAlarmsPerSystem,
                        EnableDataAnalytics,
                        EnableDataAnalyticsManualSummary,
                        EnableDataAnalyticsNightlySummary,
                        EnableDataAnalyticsKeepCallEvents,
                        PurgeConsolidatedReportingFactsData,
                        PurgeConsolidatedReportingTraceData,
                        EnableSmsSupportForVoiceContacts,
                        NotifyAgentsWhenSilentMonitored};
                if ((parenttblEnterpriseConfig_SiteRowBytblEnterpriseConfig_Site_tblEnterpriseConfig_Enterprise_fk_constraint != null)) {
                    columnValuesArray[78] = parenttblEnterpriseConfig_SiteRowBytblEnterpriseConfig_Site_tblEnterpriseConfig_Enterprise_fk_constraint[0];
                }
                if ((parenttblSecurity_RoleRowBytblSecurity_Role_tblEnterpriseConfig_Enterprise_fk_constraint != null)) {
                    columnValuesArray[79] = parenttblSecurity_RoleRowBytblSecurity_Role_tblEnterpriseConfig_Enterprise_fk_constraint[0];
                }
                if ((parenttblConfig_ScheduleRowBytblConfig_Schedule_tblEnterpriseConfig_Enterprise_fk_constraint != null)) {
                    columnValuesArray[83] = parenttblConfig_ScheduleRowBytblConfig_Schedule_tblEnterpriseConfig_Enterprise_fk_constraint[0];
                }
                rowtblEnterpriseConfig_EnterpriseRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtblEnterpriseConfig_EnterpriseRow);
                return rowtblEnterpriseConfig_EnterpriseRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_EnterpriseRow FindByPkey(System.Guid Pkey) {
                return ((tblEnterpriseConfig_EnterpriseRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tblEnterpriseConfig_EnterpriseDataTable cln = ((tblEnterpriseConfig_EnterpriseDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new tblEnterpriseConfig_EnterpriseDataTable();
            }
        }
    }
}

#pragma warning restore 1591
