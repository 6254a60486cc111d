namespace jaltaRen.Application.Data.Configuration {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblEnterprise_ComputerRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterprise_Computer.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterprise_Computer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterprise_Computer.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterprise_Computer.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterprise_Computer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterprise_Computer.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterprise_Computer.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterprise_Computer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterprise_Computer.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AppTypeValue {
                get {
                    return ((int)(this[this.tabletblEnterprise_Computer.AppTypeValueColumn]));
                }
                set {
                    this[this.tabletblEnterprise_Computer.AppTypeValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Domain {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterprise_Computer.DomainColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Domain\' in table \'tblEnterprise_Computer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterprise_Computer.DomainColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MitaiBindingIP {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterprise_Computer.MitaiBindingIPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MitaiBindingIP\' in table \'tblEnterprise_Computer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterprise_Computer.MitaiBindingIPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaxAllowedConcurrentUpdateDownloaders {
                get {
                    return ((int)(this[this.tabletblEnterprise_Computer.MaxAllowedConcurrentUpdateDownloadersColumn]));
                }
                set {
                    this[this.tabletblEnterprise_Computer.MaxAllowedConcurrentUpdateDownloadersColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAlternateDomainRootNull() {
                return this.IsNull(this.tabletblEnterprise_Computer.AlternateDomainRootColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAlternateDomainRootNull() {
                this[this.tabletblEnterprise_Computer.AlternateDomainRootColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMiXMLUsernameNull() {
                return this.IsNull(this.tabletblEnterprise_Computer.MiXMLUsernameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMiXMLUsernameNull() {
                this[this.tabletblEnterprise_Computer.MiXMLUsernameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMiXMLPasswordNull() {
                return this.IsNull(this.tabletblEnterprise_Computer.MiXMLPasswordColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMiXMLPasswordNull() {
                this[this.tabletblEnterprise_Computer.MiXMLPasswordColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblEnterprise_Computer.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblEnterprise_Computer.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblEnterprise_Computer.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblEnterprise_Computer.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblEnterprise_Computer.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblEnterprise_Computer.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblEnterprise_Computer.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblEnterprise_Computer.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDomainNull() {
                return this.IsNull(this.tabletblEnterprise_Computer.DomainColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDomainNull() {
                this[this.tabletblEnterprise_Computer.DomainColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMitaiBindingIPNull() {
                return this.IsNull(this.tabletblEnterprise_Computer.MitaiBindingIPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMitaiBindingIPNull() {
                this[this.tabletblEnterprise_Computer.MitaiBindingIPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeMembersRow[] GettblEnterpriseConfig_NodeMembersRows() {
                if ((this.Table.ChildRelations["tblEnterprise_Computer_tblEnterpriseConfig_NodeMembers_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_NodeMembersRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_NodeMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterprise_Computer_tblEnterpriseConfig_NodeMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_PlayListComputerMembersRow[] GettblConfig_PlayListComputerMembersRows() {
                if ((this.Table.ChildRelations["tblEnterprise_Computer_tblConfig_PlayListComputerMembers_fk_constraint"] == null)) {
                    return new tblConfig_PlayListComputerMembersRow[0];
                }
                else {
                    return ((tblConfig_PlayListComputerMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterprise_Computer_tblConfig_PlayListComputerMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow[] GettblEnterpriseConfig_SiteRows() {
                if ((this.Table.ChildRelations["tblEnterprise_Computer_tblEnterpriseConfig_Site_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_SiteRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_SiteRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterprise_Computer_tblEnterpriseConfig_Site_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionRow[] GettblConfig_ExtensionRows() {
                if ((this.Table.ChildRelations["tblEnterprise_Computer_tblConfig_Extension_fk_constraint"] == null)) {
                    return new tblConfig_ExtensionRow[0];
                }
                else {
                    return ((tblConfig_ExtensionRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterprise_Computer_tblConfig_Extension_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblEnterpriseConfig_EnterpriseRow : global::System.Data.DataRow {
            private tblEnterpriseConfig_EnterpriseDataTable tabletblEnterpriseConfig_Enterprise;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_EnterpriseRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblEnterpriseConfig_Enterprise = ((tblEnterpriseConfig_EnterpriseDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Enterprise.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.NameColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastModified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Enterprise.LastModifiedColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LastModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LicenseSerialNumber {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseSerialNumberColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseSerialNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LicenseMaxVoice {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxVoiceColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxVoiceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LicenseMaxVoiceMiTAI {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxVoiceMiTAIColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxVoiceMiTAIColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LicenseMaxiQueue {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxiQueueColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxiQueueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LicenseMaxEmail {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxEmailColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxEmailColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LicenseMaxOpenMedia {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxOpenMediaColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxOpenMediaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LicenseMaxMultiMediaAgents {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxMultiMediaAgentsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxMultiMediaAgentsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LicenseMaxKnowledgeBase {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxKnowledgeBaseColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxKnowledgeBaseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LicenseMaxChat {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxChatColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxChatColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LicenseMaxWebCollaboration {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxWebCollaborationColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxWebCollaborationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LicenseMaintenanceExpires {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaintenanceExpiresColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaintenanceExpiresColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ServerIPAddress {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.ServerIPAddressColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ServerIPAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ServerAlternateHTTPPort {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.ServerAlternateHTTPPortColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ServerAlternateHTTPPortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ServerIsUsingSSL {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.ServerIsUsingSSLColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ServerIsUsingSSLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Maintenace_StartStopSQL {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.Maintenace_StartStopSQLColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.Maintenace_StartStopSQLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Maintenance_StartStopIIS {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.Maintenance_StartStopIISColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.Maintenance_StartStopIISColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SuperAdvisorPort {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.SuperAdvisorPortColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.SuperAdvisorPortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SuperAuditorPort {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.SuperAuditorPortColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.SuperAuditorPortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Version {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.VersionColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.VersionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ZipFilesOlderThanXDays {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.ZipFilesOlderThanXDaysColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ZipFilesOlderThanXDaysColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PurgeReportsOlderThanXDays {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.PurgeReportsOlderThanXDaysColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.PurgeReportsOlderThanXDaysColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DeleteConfigBackupFilesOlderThanXDays {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.DeleteConfigBackupFilesOlderThanXDaysColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.DeleteConfigBackupFilesOlderThanXDaysColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaintMinutes {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.MaintMinutesColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.MaintMinutesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IsDemo {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.IsDemoColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsDemoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DemoExpires {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Enterprise.DemoExpiresColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.DemoExpiresColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SiteKey {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.SiteKeyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.SiteKeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IsLicensed {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LicenseMax6120Employees {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMax6120EmployeesColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMax6120EmployeesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LicenseMaxCostAllocationEmployees {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxCostAllocationEmployeesColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxCostAllocationEmployeesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LicenseMaxCostAllocationMediaServers {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxCostAllocationMediaServersColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxCostAllocationMediaServersColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud {
                get {
                    return ((decimal)(this[this.tabletblEnterpriseConfig_Enterprise.CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraudColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraudColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLicensedFor6125 {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedFor6125Column]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedFor6125Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PurgeThreshold {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.PurgeThresholdColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.PurgeThresholdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int WarnThreshold {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.WarnThresholdColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.WarnThresholdColumn] = value;
                }
            }
            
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
                        throw new global::System.Data.StrongTypingException("The value for column \'AdminEmailAddress\' in table \'tblEnterpriseConfig_Enterprise\' is D" +
                                "BNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'CorporateLogoURL\' in table \'tblEnterpriseConfig_Enterprise\' is " +
                                "DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeePkey\' in table \'tblEnterpriseConfig_Enterprise\' is D" +
                                "BNull.", e);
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
        }
    }
}

#pragma warning restore 1591
