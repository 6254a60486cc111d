namespace jaltaRen.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblEnterpriseConfig_EnterpriseRow : global::System.Data.DataRow {
			
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PurgeBackThresholdMB {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.PurgeBackThresholdMBColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.PurgeBackThresholdMBColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool PurgingEnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.PurgingEnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.PurgingEnabledColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ReclaimSQLMemoryAfterPurge {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.ReclaimSQLMemoryAfterPurgeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ReclaimSQLMemoryAfterPurgeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLicensedForTrafficReporting {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedForTrafficReportingColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedForTrafficReportingColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLicensedForSubscriberModule {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedForSubscriberModuleColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedForSubscriberModuleColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AdminEmailAddress {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.AdminEmailAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AdminEmailAddress\' in table \'tblEnterpriseConfig_Enterprise" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.AdminEmailAddressColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CorporateLogoURL {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.CorporateLogoURLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CorporateLogoURL\' in table \'tblEnterpriseConfig_Enterprise\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.CorporateLogoURLColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PingPongProtectionMinutes {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.PingPongProtectionMinutesColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.PingPongProtectionMinutesColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ExchangeRouterOutboundPort {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.ExchangeRouterOutboundPortColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ExchangeRouterOutboundPortColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowWarrantyExpiredSystemMessage {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.ShowWarrantyExpiredSystemMessageColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ShowWarrantyExpiredSystemMessageColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NumberOfTrafficTSpans {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.NumberOfTrafficTSpansColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.NumberOfTrafficTSpansColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NumberOfSubscriberExtns {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.NumberOfSubscriberExtnsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.NumberOfSubscriberExtnsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MiTAIProxyServerPort {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.MiTAIProxyServerPortColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.MiTAIProxyServerPortColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid SMTPServerAssociated {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Enterprise.SMTPServerAssociatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SMTPServerAssociated\' in table \'tblEnterpriseConfig_Enterpris" +
                                "e\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.SMTPServerAssociatedColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int EmailNotificationInterval {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.EmailNotificationIntervalColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.EmailNotificationIntervalColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool EnableCrticalAlaram {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.EnableCrticalAlaramColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.EnableCrticalAlaramColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid EmployeePkey {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Enterprise.EmployeePkeyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeePkey\' in table \'tblEnterpriseConfig_Enterprise\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.EmployeePkeyColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCollectedDigitDisplayOn {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsCollectedDigitDisplayOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsCollectedDigitDisplayOnColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsScreenPopOn {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsScreenPopOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsScreenPopOnColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ScreenPopType {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.ScreenPopTypeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ScreenPopTypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CommandLineValue {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.CommandLineValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CommandLineValue\' in table \'tblEnterpriseConfig_Enterpris" +
                                "e\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.CommandLineValueColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmployeeIDAssociatedWithNewAgents {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithNewAgentsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithNewAgentsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmployeeIDAssociatedWithExtensions {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithExtensionsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithExtensionsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsValidationRunNightly {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsValidationRunNightlyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsValidationRunNightlyColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLifeCycleReportsOn {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsLifeCycleReportsOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsLifeCycleReportsOnColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Enterprise.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.CreatedOnColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblEnterpriseConfig_Enterprise\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.CreatedByColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Enterprise.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ModifiedOnColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterpriseConfig_Enterprise\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ModifiedByColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PurgeLifeCycleReportsOlderThanXDays {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.PurgeLifeCycleReportsOlderThanXDaysColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.PurgeLifeCycleReportsOlderThanXDaysColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AutoUpdateClientApps {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.AutoUpdateClientAppsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.AutoUpdateClientAppsColumn] = value;
                }
            }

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
            public bool LoginWithAssociatedIdentity {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.LoginWithAssociatedIdentityColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LoginWithAssociatedIdentityColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Enterprise.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterpriseConfig_Enterpris" +
                                "e\' is DBNull.", e);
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
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Enterprise.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterpriseConfig_Enterpri" +
                                "se\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ModifiedByClientIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid SyncStamp {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Enterprise.SyncStampColumn]));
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
                        throw new global::System.Data.StrongTypingException("The value for column \'ActiveDirectorySyncPaths\' in table \'tblEnterpriseConfig_E" +
                                "nterprise\' is DBNull.", e);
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
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Enterprise.MisyncFKDefaultSiteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MisyncFKDefaultSite\' in table \'tblEnterpriseConfig_Enterp" +
                                "rise\' is DBNull.", e);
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
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Enterprise.MisyncFKDefaultSecurityRoleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MisyncFKDefaultSecurityRole\' in table \'tblEnterpriseConfi" +
                                "g_Enterprise\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.MisyncFKDefaultSecurityRoleColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKCallbackGlobalSettings {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Enterprise.FKCallbackGlobalSettingsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKCallbackGlobalSettings\' in table \'tblEnterpriseConfig_" +
                                "Enterprise\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.FKCallbackGlobalSettingsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UPiQEnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.UPiQEnabledColumn]));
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
            public int DefaultEmployeeLicenseType {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.DefaultEmployeeLicenseTypeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.DefaultEmployeeLicenseTypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid MisyncFKDefaultSchedule {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Enterprise.MisyncFKDefaultScheduleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MisyncFKDefaultSchedule\' in table \'tblEnterpriseConfig_E" +
                                "nterprise\' is DBNull.", e);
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
            public tblConfig_ScheduleRow tblConfig_ScheduleRow {
                get {
                    return ((tblConfig_ScheduleRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Schedule_tblEnterpriseConfig_Enterprise_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Schedule_tblEnterpriseConfig_Enterprise_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_CallbackGlobalPropertiesRow tblConfig_VWM_CallbackGlobalPropertiesRow {
                get {
                    return ((tblConfig_VWM_CallbackGlobalPropertiesRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_CallbackGlobalProperties_tblEnterpriseConfig_Enterprise_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_CallbackGlobalProperties_tblEnterpriseConfig_Enterprise_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    return ((tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Enterprise_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Enterprise_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblSecurity_RoleRow tblSecurity_RoleRow {
                get {
                    return ((tblSecurity_RoleRow)(this.GetParentRow(this.Table.ParentRelations["tblSecurity_Role_tblEnterpriseConfig_Enterprise_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblSecurity_Role_tblEnterpriseConfig_Enterprise_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVersionNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.VersionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVersionNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.VersionColumn] = global::System.Convert.DBNull;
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
            public bool IsFKCallbackGlobalSettingsNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.FKCallbackGlobalSettingsColumn);
            }
        }
    }
}

#pragma warning restore 1591
