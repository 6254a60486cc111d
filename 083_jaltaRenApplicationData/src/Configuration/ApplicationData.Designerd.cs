namespace jaltaRen.Application.Data.Configuration {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel.Design;
    using System.Data;
    using System.Diagnostics;
    using System.Xml.Serialization;
    

    
    public partial class ApplicationData : DataSet {
        public partial class tblSecurity_RoleRow : DataRow {
            
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSiteList {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblSecurity_Role.FKSiteListColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FKSiteList\' in table \'tblSecurity_Role\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKSiteListColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaxActivity {
                get {
                    return ((int)(this[this.tabletblSecurity_Role.MaxActivityColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MaxActivityColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRealTimeUserChatList {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblSecurity_Role.FKRealTimeUserChatListColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FKRealTimeUserChatList\' in table \'tblSecurity_Role\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKRealTimeUserChatListColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRealTimeInteractiveDeviceList {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblSecurity_Role.FKRealTimeInteractiveDeviceListColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FKRealTimeInteractiveDeviceList\' in table \'tblSecurity_Role\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKRealTimeInteractiveDeviceListColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRealTimeDeviceList {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblSecurity_Role.FKRealTimeDeviceListColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FKRealTimeDeviceList\' in table \'tblSecurity_Role\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKRealTimeDeviceListColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSystem {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.IsSystemColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.IsSystemColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MayUseSoftPhone {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.MayUseSoftPhoneColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayUseSoftPhoneColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MayUseManagementConsole {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.MayUseManagementConsoleColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayUseManagementConsoleColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MayManageGlobalCardDesigner {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.MayManageGlobalCardDesignerColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayManageGlobalCardDesignerColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKCardDesignList {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblSecurity_Role.FKCardDesignListColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FKCardDesignList\' in table \'tblSecurity_Role\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKCardDesignListColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MayManageLocalCardDesigner {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.MayManageLocalCardDesignerColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayManageLocalCardDesignerColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MayAccessLifeCycleReports {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.MayAccessLifeCycleReportsColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayAccessLifeCycleReportsColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MayManageEnterpriseConfig {
                get {
                    return ((int)(this[this.tabletblSecurity_Role.MayManageEnterpriseConfigColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayManageEnterpriseConfigColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MayManageDeviceConfig {
                get {
                    return ((int)(this[this.tabletblSecurity_Role.MayManageDeviceConfigColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayManageDeviceConfigColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RoleType {
                get {
                    return ((int)(this[this.tabletblSecurity_Role.RoleTypeColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.RoleTypeColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKAgentGroupPresenceDeviceList {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblSecurity_Role.FKAgentGroupPresenceDeviceListColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FKAgentGroupPresenceDeviceList\' in table \'tblSecurity_Role\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKAgentGroupPresenceDeviceListColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MayChangePresenceOfOtherAgents {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.MayChangePresenceOfOtherAgentsColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayChangePresenceOfOtherAgentsColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MayChangePresenceOfOwnAgent {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.MayChangePresenceOfOwnAgentColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayChangePresenceOfOwnAgentColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblSecurity_Role.CreatedByClientIdColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblSecurity_Role\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.CreatedByClientIdColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblSecurity_Role.ModifiedByClientIdColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblSecurity_Role\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.ModifiedByClientIdColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((System.DateTime)(this[this.tabletblSecurity_Role.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.CreatedOnColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((System.DateTime)(this[this.tabletblSecurity_Role.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.ModifiedOnColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblSecurity_Role.CreatedByColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'CreatedBy\' in table \'tblSecurity_Role\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.CreatedByColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblSecurity_Role.ModifiedByColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ModifiedBy\' in table \'tblSecurity_Role\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.ModifiedByColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ManageVWMDeviceConfiguration {
                get {
                    return ((int)(this[this.tabletblSecurity_Role.ManageVWMDeviceConfigurationColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.ManageVWMDeviceConfigurationColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ManageVWMCallflowPortDeviceConfiguration {
                get {
                    return ((int)(this[this.tabletblSecurity_Role.ManageVWMCallflowPortDeviceConfigurationColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.ManageVWMCallflowPortDeviceConfigurationColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MayAccessEmployeePortal {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.MayAccessEmployeePortalColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayAccessEmployeePortalColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MayViewOtherEmployeesOfSchedule {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.MayViewOtherEmployeesOfScheduleColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayViewOtherEmployeesOfScheduleColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MayTradeShifts {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.MayTradeShiftsColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayTradeShiftsColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MayRequestAvailabilityChanges {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.MayRequestAvailabilityChangesColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayRequestAvailabilityChangesColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MayRequestTimeOff {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.MayRequestTimeOffColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayRequestTimeOffColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MayManageVWMPromptDeviceConfiguration {
                get {
                    return ((int)(this[this.tabletblSecurity_Role.MayManageVWMPromptDeviceConfigurationColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayManageVWMPromptDeviceConfigurationColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MayPickAndReplyContacts {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.MayPickAndReplyContactsColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayPickAndReplyContactsColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MayTransferContacts {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.MayTransferContactsColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayTransferContactsColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MayJunkContacts {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.MayJunkContactsColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayJunkContactsColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSite {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblSecurity_Role.FKSiteColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FKSite\' in table \'tblSecurity_Role\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKSiteColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MayAccessCDRReports {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.MayAccessCDRReportsColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayAccessCDRReportsColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MaySeeSuggestions {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.MaySeeSuggestionsColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MaySeeSuggestionsColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MayEditContacts {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.MayEditContactsColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayEditContactsColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MayDeleteContacts {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.MayDeleteContactsColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayDeleteContactsColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MayImportContacts {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.MayImportContactsColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayImportContactsColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSilentMonitorDeviceList {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblSecurity_Role.FKSilentMonitorDeviceListColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FKSilentMonitorDeviceList\' in table \'tblSecurity_Role\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKSilentMonitorDeviceListColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKReportListNull() {
                return this.IsNull(this.tabletblSecurity_Role.FKReportListColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKReportListNull() {
                this[this.tabletblSecurity_Role.FKReportListColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKReportDeviceListNull() {
                return this.IsNull(this.tabletblSecurity_Role.FKReportDeviceListColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKReportDeviceListNull() {
                this[this.tabletblSecurity_Role.FKReportDeviceListColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKRealTimeGlobalProfileListNull() {
                return this.IsNull(this.tabletblSecurity_Role.FKRealTimeGlobalProfileListColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKRealTimeGlobalProfileListNull() {
                this[this.tabletblSecurity_Role.FKRealTimeGlobalProfileListColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKRealTimeMonitorListNull() {
                return this.IsNull(this.tabletblSecurity_Role.FKRealTimeMonitorListColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKRealTimeMonitorListNull() {
                this[this.tabletblSecurity_Role.FKRealTimeMonitorListColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSiteListNull() {
                return this.IsNull(this.tabletblSecurity_Role.FKSiteListColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSiteListNull() {
                this[this.tabletblSecurity_Role.FKSiteListColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKRealTimeUserChatListNull() {
                return this.IsNull(this.tabletblSecurity_Role.FKRealTimeUserChatListColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKRealTimeUserChatListNull() {
                this[this.tabletblSecurity_Role.FKRealTimeUserChatListColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKRealTimeInteractiveDeviceListNull() {
                return this.IsNull(this.tabletblSecurity_Role.FKRealTimeInteractiveDeviceListColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKRealTimeInteractiveDeviceListNull() {
                this[this.tabletblSecurity_Role.FKRealTimeInteractiveDeviceListColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKRealTimeDeviceListNull() {
                return this.IsNull(this.tabletblSecurity_Role.FKRealTimeDeviceListColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKRealTimeDeviceListNull() {
                this[this.tabletblSecurity_Role.FKRealTimeDeviceListColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKCardDesignListNull() {
                return this.IsNull(this.tabletblSecurity_Role.FKCardDesignListColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKCardDesignListNull() {
                this[this.tabletblSecurity_Role.FKCardDesignListColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKAgentGroupPresenceDeviceListNull() {
                return this.IsNull(this.tabletblSecurity_Role.FKAgentGroupPresenceDeviceListColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKAgentGroupPresenceDeviceListNull() {
                this[this.tabletblSecurity_Role.FKAgentGroupPresenceDeviceListColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblSecurity_Role.CreatedByClientIdColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblSecurity_Role.CreatedByClientIdColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblSecurity_Role.ModifiedByClientIdColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblSecurity_Role.ModifiedByClientIdColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblSecurity_Role.CreatedByColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblSecurity_Role.CreatedByColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblSecurity_Role.ModifiedByColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblSecurity_Role.ModifiedByColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSiteNull() {
                return this.IsNull(this.tabletblSecurity_Role.FKSiteColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSiteNull() {
                this[this.tabletblSecurity_Role.FKSiteColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSilentMonitorDeviceListNull() {
                return this.IsNull(this.tabletblSecurity_Role.FKSilentMonitorDeviceListColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSilentMonitorDeviceListNull() {
                this[this.tabletblSecurity_Role.FKSilentMonitorDeviceListColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_EnterpriseRow[] GettblEnterpriseConfig_EnterpriseRows() {
                if ((this.Table.ChildRelations["tblSecurity_Role_tblEnterpriseConfig_Enterprise_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_EnterpriseRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_EnterpriseRow[])(base.GetChildRows(this.Table.ChildRelations["tblSecurity_Role_tblEnterpriseConfig_Enterprise_fk_constraint"])));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_User_EmployeeRow[] GettblConfig_Attributes_User_EmployeeRows() {
                if ((this.Table.ChildRelations["tblSecurity_Role_tblConfig_Attributes_User_Employee_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_User_EmployeeRow[0];
                }
                else {
                    return ((tblConfig_Attributes_User_EmployeeRow[])(base.GetChildRows(this.Table.ChildRelations["tblSecurity_Role_tblConfig_Attributes_User_Employee_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_QueueCondition_DecisionTreeRow : DataRow {
            
            private tblConfig_QueueCondition_DecisionTreeDataTable tabletblConfig_QueueCondition_DecisionTree;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_QueueCondition_DecisionTreeRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_QueueCondition_DecisionTree = ((tblConfig_QueueCondition_DecisionTreeDataTable)(this.Table));
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKQueueCondition {
                get {
                    return ((System.Guid)(this[this.tabletblConfig_QueueCondition_DecisionTree.FKQueueConditionColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueCondition_DecisionTree.FKQueueConditionColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKVariableToEvaluate {
                get {
                    return ((int)(this[this.tabletblConfig_QueueCondition_DecisionTree.FKVariableToEvaluateColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueCondition_DecisionTree.FKVariableToEvaluateColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKOperator {
                get {
                    return ((int)(this[this.tabletblConfig_QueueCondition_DecisionTree.FKOperatorColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueCondition_DecisionTree.FKOperatorColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ValueToEvaluate {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_QueueCondition_DecisionTree.ValueToEvaluateColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ValueToEvaluate\' in table \'tblConfig_QueueCondition_DecisionT" +
                                "ree\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueCondition_DecisionTree.ValueToEvaluateColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DecisionTreeLogical {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_QueueCondition_DecisionTree.DecisionTreeLogicalColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DecisionTreeLogical\' in table \'tblConfig_QueueCondition_Decisio" +
                                "nTree\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueCondition_DecisionTree.DecisionTreeLogicalColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ConditionNumber {
                get {
                    return ((int)(this[this.tabletblConfig_QueueCondition_DecisionTree.ConditionNumberColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueCondition_DecisionTree.ConditionNumberColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((System.DateTime)(this[this.tabletblConfig_QueueCondition_DecisionTree.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueCondition_DecisionTree.CreatedOnColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_QueueCondition_DecisionTree.CreatedByColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_QueueCondition_DecisionTree\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueCondition_DecisionTree.CreatedByColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((System.DateTime)(this[this.tabletblConfig_QueueCondition_DecisionTree.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueCondition_DecisionTree.ModifiedOnColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_QueueCondition_DecisionTree.ModifiedByColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_QueueCondition_DecisionTree\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueCondition_DecisionTree.ModifiedByColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_QueueCondition_DecisionTree.CreatedByClientIdColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_QueueCondition_Decision" +
                                "Tree\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueCondition_DecisionTree.CreatedByClientIdColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_QueueCondition_DecisionTree.ModifiedByClientIdColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_QueueCondition_Decisio" +
                                "nTree\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueCondition_DecisionTree.ModifiedByClientIdColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsValueToEvaluateNull() {
                return this.IsNull(this.tabletblConfig_QueueCondition_DecisionTree.ValueToEvaluateColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetValueToEvaluateNull() {
                this[this.tabletblConfig_QueueCondition_DecisionTree.ValueToEvaluateColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDecisionTreeLogicalNull() {
                return this.IsNull(this.tabletblConfig_QueueCondition_DecisionTree.DecisionTreeLogicalColumn);
            }
        }
    }
}

#pragma warning restore 1591
