#pragma warning disable 1591

namespace jaltaRen.EnterpriseServices.Configuration.Types {
    
    
    public partial class DSPhoneNumbers : global::System.Data.DataSet {
        
        public partial class tblEnterpriseConfig_EnterpriseRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterpriseConfig_Enterprise\' is DBNull" +
                                ".", e);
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
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Enterprise.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterpriseConfig_Enterprise\'" +
                                " is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'ActiveDirectorySyncPaths\' in table \'tblEnterpriseConfig_En" +
                                "terprise\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'MisyncFKDefaultSite\' in table \'tblEnterpriseConfig_Enterpr" +
                                "ise\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'MisyncFKDefaultSecurityRole\' in table \'tblEnterpriseConfig_E" +
                                "nterprise\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'FKCallbackGlobalSettings\' in table \'tblEnterpriseConfig_Ent" +
                                "erprise\' is DBNull.", e);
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
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKCallbackGlobalSettingsNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.FKCallbackGlobalSettingsColumn] = global::System.Convert.DBNull;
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
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_RegionRow : global::System.Data.DataRow {
            
            private tblConfig_RegionDataTable tabletblConfig_Region;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_RegionRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Region = ((tblConfig_RegionDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Region.PkeyColumn]));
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
                    return ((global::System.DateTime)(this[this.tabletblConfig_Region.CreatedOnColumn]));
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
                    return ((global::System.DateTime)(this[this.tabletblConfig_Region.ModifiedOnColumn]));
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
                        return ((global::System.Guid)(this[this.tabletblConfig_Region.CreatedByClientIdColumn]));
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
                        return ((global::System.Guid)(this[this.tabletblConfig_Region.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Region\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Region.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Region.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Region.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Region.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Region.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Region.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Region.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Region.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Region.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CountryRow[] GettblConfig_CountryRows() {
                if ((this.Table.ChildRelations["tblConfig_Region_tblConfig_Country_fk_constraint"] == null)) {
                    return new tblConfig_CountryRow[0];
                }
                else {
                    return ((tblConfig_CountryRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Region_tblConfig_Country_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_AreaCityCodeRowChangeEvent : global::System.EventArgs {
            
            private tblConfig_AreaCityCodeRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AreaCityCodeRowChangeEvent(tblConfig_AreaCityCodeRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AreaCityCodeRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_CityExchangeRowChangeEvent : global::System.EventArgs {
            
            private tblConfig_CityExchangeRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CityExchangeRowChangeEvent(tblConfig_CityExchangeRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CityExchangeRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_CountryRowChangeEvent : global::System.EventArgs {
            
            private tblConfig_CountryRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CountryRowChangeEvent(tblConfig_CountryRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CountryRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_CountryPrefixRowChangeEvent : global::System.EventArgs {
            
            private tblConfig_CountryPrefixRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CountryPrefixRowChangeEvent(tblConfig_CountryPrefixRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CountryPrefixRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_DeleteTrackingRowChangeEvent : global::System.EventArgs {
            
            private tblConfig_DeleteTrackingRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_DeleteTrackingRowChangeEvent(tblConfig_DeleteTrackingRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_DeleteTrackingRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_EnterpriseRowChangeEvent : global::System.EventArgs {
            
            private tblEnterpriseConfig_EnterpriseRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_EnterpriseRowChangeEvent(tblEnterpriseConfig_EnterpriseRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_EnterpriseRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_RegionRowChangeEvent : global::System.EventArgs {
            
            private tblConfig_RegionRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_RegionRowChangeEvent(tblConfig_RegionRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_RegionRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public delegate void tblConfig_AreaCityCodeRowChangeEventHandler(object sender, tblConfig_AreaCityCodeRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public delegate void tblConfig_CityExchangeRowChangeEventHandler(object sender, tblConfig_CityExchangeRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public delegate void tblConfig_CountryRowChangeEventHandler(object sender, tblConfig_CountryRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public delegate void tblConfig_CountryPrefixRowChangeEventHandler(object sender, tblConfig_CountryPrefixRowChangeEvent e);
    }
}

#pragma warning restore 1591
