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
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnName = base.Columns["Name"];
                this.columnLastModified = base.Columns["LastModified"];
                this.columnLicenseSerialNumber = base.Columns["LicenseSerialNumber"];
                this.columnLicenseMaxVoice = base.Columns["LicenseMaxVoice"];
                this.columnLicenseMaxVoiceMiTAI = base.Columns["LicenseMaxVoiceMiTAI"];
                this.columnLicenseMaxiQueue = base.Columns["LicenseMaxiQueue"];
                this.columnLicenseMaxEmail = base.Columns["LicenseMaxEmail"];
                this.columnLicenseMaxOpenMedia = base.Columns["LicenseMaxOpenMedia"];
                this.columnLicenseMaxMultiMediaAgents = base.Columns["LicenseMaxMultiMediaAgents"];
                this.columnLicenseMaxKnowledgeBase = base.Columns["LicenseMaxKnowledgeBase"];
                this.columnLicenseMaxChat = base.Columns["LicenseMaxChat"];
                this.columnLicenseMaxWebCollaboration = base.Columns["LicenseMaxWebCollaboration"];
                this.columnLicenseMaintenanceExpires = base.Columns["LicenseMaintenanceExpires"];
                this.columnServerIPAddress = base.Columns["ServerIPAddress"];
                this.columnServerAlternateHTTPPort = base.Columns["ServerAlternateHTTPPort"];
                this.columnServerIsUsingSSL = base.Columns["ServerIsUsingSSL"];
                this.columnMaintenace_StartStopSQL = base.Columns["Maintenace_StartStopSQL"];
                this.columnMaintenance_StartStopIIS = base.Columns["Maintenance_StartStopIIS"];
                this.columnSuperAdvisorPort = base.Columns["SuperAdvisorPort"];
                this.columnSuperAuditorPort = base.Columns["SuperAuditorPort"];
                this.columnVersion = base.Columns["Version"];
                this.columnZipFilesOlderThanXDays = base.Columns["ZipFilesOlderThanXDays"];
                this.columnPurgeReportsOlderThanXDays = base.Columns["PurgeReportsOlderThanXDays"];
                this.columnDeleteConfigBackupFilesOlderThanXDays = base.Columns["DeleteConfigBackupFilesOlderThanXDays"];
                this.columnMaintMinutes = base.Columns["MaintMinutes"];
                this.columnIsDemo = base.Columns["IsDemo"];
                this.columnDemoExpires = base.Columns["DemoExpires"];
                this.columnSiteKey = base.Columns["SiteKey"];
                this.columnIsLicensed = base.Columns["IsLicensed"];
                this.columnLicenseMax6120Employees = base.Columns["LicenseMax6120Employees"];
                this.columnLicenseMaxCostAllocationEmployees = base.Columns["LicenseMaxCostAllocationEmployees"];
                this.columnLicenseMaxCostAllocationMediaServers = base.Columns["LicenseMaxCostAllocationMediaServers"];
                this.columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud = base.Columns["CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud"];
                this.columnIsLicensedFor6125 = base.Columns["IsLicensedFor6125"];
                this.columnPurgeThreshold = base.Columns["PurgeThreshold"];
                this.columnWarnThreshold = base.Columns["WarnThreshold"];
                this.columnPurgeBackThresholdMB = base.Columns["PurgeBackThresholdMB"];
                this.columnPurgingEnabled = base.Columns["PurgingEnabled"];
                this.columnReclaimSQLMemoryAfterPurge = base.Columns["ReclaimSQLMemoryAfterPurge"];
                this.columnIsLicensedForTrafficReporting = base.Columns["IsLicensedForTrafficReporting"];
                this.columnIsLicensedForSubscriberModule = base.Columns["IsLicensedForSubscriberModule"];
                this.columnAdminEmailAddress = base.Columns["AdminEmailAddress"];
                this.columnCorporateLogoURL = base.Columns["CorporateLogoURL"];
                this.columnPingPongProtectionMinutes = base.Columns["PingPongProtectionMinutes"];
                this.columnExchangeRouterOutboundPort = base.Columns["ExchangeRouterOutboundPort"];
                this.columnShowWarrantyExpiredSystemMessage = base.Columns["ShowWarrantyExpiredSystemMessage"];
                this.columnNumberOfTrafficTSpans = base.Columns["NumberOfTrafficTSpans"];
                this.columnNumberOfSubscriberExtns = base.Columns["NumberOfSubscriberExtns"];
                this.columnMiTAIProxyServerPort = base.Columns["MiTAIProxyServerPort"];
                this.columnSMTPServerAssociated = base.Columns["SMTPServerAssociated"];
                this.columnEmailNotificationInterval = base.Columns["EmailNotificationInterval"];
                this.columnEnableCrticalAlaram = base.Columns["EnableCrticalAlaram"];
                this.columnEmployeePkey = base.Columns["EmployeePkey"];
                this.columnIsCollectedDigitDisplayOn = base.Columns["IsCollectedDigitDisplayOn"];
                this.columnIsScreenPopOn = base.Columns["IsScreenPopOn"];
                this.columnScreenPopType = base.Columns["ScreenPopType"];
                this.columnCommandLineValue = base.Columns["CommandLineValue"];
                this.columnIsEmployeeIDAssociatedWithNewAgents = base.Columns["IsEmployeeIDAssociatedWithNewAgents"];
                this.columnIsEmployeeIDAssociatedWithExtensions = base.Columns["IsEmployeeIDAssociatedWithExtensions"];
                this.columnIsValidationRunNightly = base.Columns["IsValidationRunNightly"];
                this.columnIsLifeCycleReportsOn = base.Columns["IsLifeCycleReportsOn"];
                this.columnCreatedOn = base.Columns["CreatedOn"];
                this.columnCreatedBy = base.Columns["CreatedBy"];
                this.columnModifiedOn = base.Columns["ModifiedOn"];
                this.columnModifiedBy = base.Columns["ModifiedBy"];
                this.columnPurgeLifeCycleReportsOlderThanXDays = base.Columns["PurgeLifeCycleReportsOlderThanXDays"];
                this.columnAutoUpdateClientApps = base.Columns["AutoUpdateClientApps"];
                this.columnScreenpopOnNonACDCalls = base.Columns["ScreenpopOnNonACDCalls"];
                this.columnCreatedByClientId = base.Columns["CreatedByClientId"];
                this.columnModifiedByClientId = base.Columns["ModifiedByClientId"];
                this.columnSyncStamp = base.Columns["SyncStamp"];
                this.columnMisyncUpdateDeviceNames = base.Columns["MisyncUpdateDeviceNames"];
                this.columnMisyncIsWriteEnabled = base.Columns["MisyncIsWriteEnabled"];
                this.columnDeleteTrackingCleanupInDays = base.Columns["DeleteTrackingCleanupInDays"];
                this.columnMisyncWriteDeviceNames = base.Columns["MisyncWriteDeviceNames"];
                this.columnActiveDirectorySyncPaths = base.Columns["ActiveDirectorySyncPaths"];
                this.columnScheduleSyncFrequency = base.Columns["ScheduleSyncFrequency"];
                this.columnMisyncFKDefaultSite = base.Columns["MisyncFKDefaultSite"];
                this.columnMisyncFKDefaultSecurityRole = base.Columns["MisyncFKDefaultSecurityRole"];
                this.columnUPiQEnabled = base.Columns["UPiQEnabled"];
                this.columnVWMDefaultDestination = base.Columns["VWMDefaultDestination"];
                this.columnVWMDefaultDestinationType = base.Columns["VWMDefaultDestinationType"];
                this.columnMisyncFKDefaultSchedule = base.Columns["MisyncFKDefaultSchedule"];
                this.columnDisplayAccountCodesInCategories = base.Columns["DisplayAccountCodesInCategories"];
                this.columnMediaDirectory = base.Columns["MediaDirectory"];
                this.columnForcedLogin = base.Columns["ForcedLogin"];
                this.columnEnableQueueResiliency = base.Columns["EnableQueueResiliency"];
                this.columnLimitAgentScope = base.Columns["LimitAgentScope"];
                this.columnGlobalResilientDN = base.Columns["GlobalResilientDN"];
                this.columnFailureAttemptsToActivateQueueResiliency = base.Columns["FailureAttemptsToActivateQueueResiliency"];
                this.columnLanguage = base.Columns["Language"];
                this.columnUseSiteBasedSecurity = base.Columns["UseSiteBasedSecurity"];
                this.columnPurgeCDRDataOlderThanXDays = base.Columns["PurgeCDRDataOlderThanXDays"];
                this.columnExternalIP = base.Columns["ExternalIP"];
                this.columnPurgeIVRDataOlderThanXDays = base.Columns["PurgeIVRDataOlderThanXDays"];
                this.columnDisableLdapSearching = base.Columns["DisableLdapSearching"];
                this.columnIsSmartSuggestionsEnabled = base.Columns["IsSmartSuggestionsEnabled"];
                this.columnAuthenticationType = base.Columns["AuthenticationType"];
                this.columnMaxAlarmsPerSupervisor = base.Columns["MaxAlarmsPerSupervisor"];
                this.columnMaxAlarmsPerSystem = base.Columns["MaxAlarmsPerSystem"];
                this.columnEnableDataAnalytics = base.Columns["EnableDataAnalytics"];
                this.columnEnableDataAnalyticsManualSummary = base.Columns["EnableDataAnalyticsManualSummary"];
                this.columnEnableDataAnalyticsNightlySummary = base.Columns["EnableDataAnalyticsNightlySummary"];
                this.columnEnableDataAnalyticsKeepCallEvents = base.Columns["EnableDataAnalyticsKeepCallEvents"];
                this.columnPurgeConsolidatedReportingFactsData = base.Columns["PurgeConsolidatedReportingFactsData"];
                this.columnPurgeConsolidatedReportingTraceData = base.Columns["PurgeConsolidatedReportingTraceData"];
                this.columnEnableSmsSupportForVoiceContacts = base.Columns["EnableSmsSupportForVoiceContacts"];
                this.columnNotifyAgentsWhenSilentMonitored = base.Columns["NotifyAgentsWhenSilentMonitored"];
            }
        }
    }
}

#pragma warning restore 1591
