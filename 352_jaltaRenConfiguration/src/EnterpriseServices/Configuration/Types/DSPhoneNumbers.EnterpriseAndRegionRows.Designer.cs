namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System.Data;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSPhoneNumbers : DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblEnterpriseConfig_EnterpriseRow : DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ScreenpopOnNonACDCalls {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.ScreenpopOnNonACDCallsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ScreenpopOnNonACDCallsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblEnterpriseConfig_Enterprise.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterpriseConfig_Enterprise\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblEnterpriseConfig_Enterprise.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterpriseConfig_Enterpris" +
                                "e\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid SyncStamp {
                get {
                    return ((System.Guid)(this[this.tabletblEnterpriseConfig_Enterprise.SyncStampColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.SyncStampColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MisyncUpdateDeviceNames {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.MisyncUpdateDeviceNamesColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.MisyncUpdateDeviceNamesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MisyncIsWriteEnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.MisyncIsWriteEnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.MisyncIsWriteEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DeleteTrackingCleanupInDays {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.DeleteTrackingCleanupInDaysColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.DeleteTrackingCleanupInDaysColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MisyncWriteDeviceNames {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.MisyncWriteDeviceNamesColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.MisyncWriteDeviceNamesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ActiveDirectorySyncPaths {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.ActiveDirectorySyncPathsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ActiveDirectorySyncPaths\' in table \'tblEnterpriseConfig_Ent" +
                                "erprise\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ActiveDirectorySyncPathsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ScheduleSyncFrequency {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.ScheduleSyncFrequencyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ScheduleSyncFrequencyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid MisyncFKDefaultSite {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblEnterpriseConfig_Enterprise.MisyncFKDefaultSiteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MisyncFKDefaultSite\' in table \'tblEnterpriseConfig_Enterpris" +
                                "e\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.MisyncFKDefaultSiteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid MisyncFKDefaultSecurityRole {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblEnterpriseConfig_Enterprise.MisyncFKDefaultSecurityRoleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MisyncFKDefaultSecurityRole\' in table \'tblEnterpriseConfig" +
                                "_Enterprise\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.MisyncFKDefaultSecurityRoleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UPiQEnabled {
                get {
                    try {
                        return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.UPiQEnabledColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UPiQEnabled\' in table \'tblEnterpriseConfig_Enterprise\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.UPiQEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string VWMDefaultDestination {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.VWMDefaultDestinationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VWMDefaultDestination\' in table \'tblEnterpriseConfig_Ente" +
                                "rprise\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.VWMDefaultDestinationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int VWMDefaultDestinationType {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.VWMDefaultDestinationTypeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.VWMDefaultDestinationTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid MisyncFKDefaultSchedule {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblEnterpriseConfig_Enterprise.MisyncFKDefaultScheduleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MisyncFKDefaultSchedule\' in table \'tblEnterpriseConfig_Ent" +
                                "erprise\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.MisyncFKDefaultScheduleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool DisplayAccountCodesInCategories {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.DisplayAccountCodesInCategoriesColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.DisplayAccountCodesInCategoriesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MediaDirectory {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.MediaDirectoryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MediaDirectory\' in table \'tblEnterpriseConfig_Enterprise\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.MediaDirectoryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ForcedLogin {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.ForcedLoginColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ForcedLoginColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool EnableQueueResiliency {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.EnableQueueResiliencyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.EnableQueueResiliencyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool LimitAgentScope {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.LimitAgentScopeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LimitAgentScopeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GlobalResilientDN {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.GlobalResilientDNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GlobalResilientDN\' in table \'tblEnterpriseConfig_Enterpr" +
                                "ise\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.GlobalResilientDNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FailureAttemptsToActivateQueueResiliency {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.FailureAttemptsToActivateQueueResiliencyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.FailureAttemptsToActivateQueueResiliencyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Language {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.LanguageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Language\' in table \'tblEnterpriseConfig_Enterprise\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LanguageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UseSiteBasedSecurity {
                get {
                    try {
                        return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.UseSiteBasedSecurityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UseSiteBasedSecurity\' in table \'tblEnterpriseConfig_Ente" +
                                "rprise\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.UseSiteBasedSecurityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PurgeCDRDataOlderThanXDays {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.PurgeCDRDataOlderThanXDaysColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.PurgeCDRDataOlderThanXDaysColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ExternalIP {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.ExternalIPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExternalIP\' in table \'tblEnterpriseConfig_Enterprise\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ExternalIPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PurgeIVRDataOlderThanXDays {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.PurgeIVRDataOlderThanXDaysColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.PurgeIVRDataOlderThanXDaysColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool DisableLdapSearching {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.DisableLdapSearchingColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.DisableLdapSearchingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSmartSuggestionsEnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsSmartSuggestionsEnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsSmartSuggestionsEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AuthenticationType {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.AuthenticationTypeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.AuthenticationTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaxAlarmsPerSupervisor {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.MaxAlarmsPerSupervisorColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.MaxAlarmsPerSupervisorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaxAlarmsPerSystem {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.MaxAlarmsPerSystemColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.MaxAlarmsPerSystemColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool EnableDataAnalytics {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.EnableDataAnalyticsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.EnableDataAnalyticsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool EnableDataAnalyticsManualSummary {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.EnableDataAnalyticsManualSummaryColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.EnableDataAnalyticsManualSummaryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool EnableDataAnalyticsNightlySummary {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.EnableDataAnalyticsNightlySummaryColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.EnableDataAnalyticsNightlySummaryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool EnableDataAnalyticsKeepCallEvents {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.EnableDataAnalyticsKeepCallEventsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.EnableDataAnalyticsKeepCallEventsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PurgeConsolidatedReportingFactsData {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.PurgeConsolidatedReportingFactsDataColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.PurgeConsolidatedReportingFactsDataColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PurgeConsolidatedReportingTraceData {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.PurgeConsolidatedReportingTraceDataColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.PurgeConsolidatedReportingTraceDataColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool EnableSmsSupportForVoiceContacts {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.EnableSmsSupportForVoiceContactsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.EnableSmsSupportForVoiceContactsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool NotifyAgentsWhenSilentMonitored {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.NotifyAgentsWhenSilentMonitoredColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.NotifyAgentsWhenSilentMonitoredColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAdminEmailAddressNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.AdminEmailAddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAdminEmailAddressNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.AdminEmailAddressColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCorporateLogoURLNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.CorporateLogoURLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCorporateLogoURLNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.CorporateLogoURLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSMTPServerAssociatedNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.SMTPServerAssociatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSMTPServerAssociatedNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.SMTPServerAssociatedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmployeePkeyNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.EmployeePkeyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEmployeePkeyNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.EmployeePkeyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCommandLineValueNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.CommandLineValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCommandLineValueNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.CommandLineValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActiveDirectorySyncPathsNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ActiveDirectorySyncPathsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActiveDirectorySyncPathsNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.ActiveDirectorySyncPathsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMisyncFKDefaultSiteNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.MisyncFKDefaultSiteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMisyncFKDefaultSiteNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.MisyncFKDefaultSiteColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMisyncFKDefaultSecurityRoleNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.MisyncFKDefaultSecurityRoleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMisyncFKDefaultSecurityRoleNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.MisyncFKDefaultSecurityRoleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUPiQEnabledNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.UPiQEnabledColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUPiQEnabledNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.UPiQEnabledColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVWMDefaultDestinationNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.VWMDefaultDestinationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVWMDefaultDestinationNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.VWMDefaultDestinationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMisyncFKDefaultScheduleNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.MisyncFKDefaultScheduleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMisyncFKDefaultScheduleNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.MisyncFKDefaultScheduleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMediaDirectoryNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.MediaDirectoryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMediaDirectoryNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.MediaDirectoryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGlobalResilientDNNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.GlobalResilientDNColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGlobalResilientDNNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.GlobalResilientDNColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLanguageNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LanguageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLanguageNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.LanguageColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUseSiteBasedSecurityNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.UseSiteBasedSecurityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUseSiteBasedSecurityNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.UseSiteBasedSecurityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExternalIPNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ExternalIPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExternalIPNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.ExternalIPColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_RegionRow : DataRow {
            
            private tblConfig_RegionDataTable tabletblConfig_Region;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_RegionRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Region = ((tblConfig_RegionDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((System.Guid)(this[this.tabletblConfig_Region.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Region.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_Region.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_Region.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((System.DateTime)(this[this.tabletblConfig_Region.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Region.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Region.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Region\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Region.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((System.DateTime)(this[this.tabletblConfig_Region.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Region.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Region.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Region\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Region.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Region.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Region\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Region.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Region.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Region\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Region.ModifiedByClientIdColumn] = value;
                }
            }
        }
    }
}
