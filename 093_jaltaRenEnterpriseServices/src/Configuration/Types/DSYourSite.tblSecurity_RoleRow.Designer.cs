namespace jaltaRen.EnterpriseServices.Configuration.Types {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_EmployeeRow : global::System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Employee.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAssociatedIdentityNull() {
                return this.IsNull(this.tabletblConfig_Employee.AssociatedIdentityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAssociatedIdentityNull() {
                this[this.tabletblConfig_Employee.AssociatedIdentityColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AccountCodeRow[] GettblConfig_AccountCodeRows() {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_AccountCode_fk_constraint"] == null)) {
                    return new tblConfig_AccountCodeRow[0];
                }
                else {
                    return ((tblConfig_AccountCodeRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_AccountCode_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentRow[] GettblConfig_AgentRows() {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_Agent_fk_constraint"] == null)) {
                    return new tblConfig_AgentRow[0];
                }
                else {
                    return ((tblConfig_AgentRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_Agent_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_6150_EmployeeRow[] GettblConfig_Attributes_6150_EmployeeRows() {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_6150_EmployeeRow[0];
                }
                else {
                    return ((tblConfig_Attributes_6150_EmployeeRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_User_EmployeeRow[] GettblConfig_Attributes_User_EmployeeRows() {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_Attributes_User_Employee_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_User_EmployeeRow[0];
                }
                else {
                    return ((tblConfig_Attributes_User_EmployeeRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_Attributes_User_Employee_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeRow[] GettblConfig_EmployeeRows() {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_Employee_fk_constraint"] == null)) {
                    return new tblConfig_EmployeeRow[0];
                }
                else {
                    return ((tblConfig_EmployeeRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_Employee_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeExtensionMembersRow[] GettblConfig_EmployeeExtensionMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_EmployeeExtensionMembers_fk_constraint"] == null)) {
                    return new tblConfig_EmployeeExtensionMembersRow[0];
                }
                else {
                    return ((tblConfig_EmployeeExtensionMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_EmployeeExtensionMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeGroupMembersRow[] GettblConfig_EmployeeGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_EmployeeGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_EmployeeGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_EmployeeGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_EmployeeGroupMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblCCS_EmployeeSchedulingProfileRow[] GettblCCS_EmployeeSchedulingProfileRows() {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblCCS_EmployeeSchedulingProfile_fk_constraint"] == null)) {
                    return new tblCCS_EmployeeSchedulingProfileRow[0];
                }
                else {
                    return ((tblCCS_EmployeeSchedulingProfileRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblCCS_EmployeeSchedulingProfile_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblCCS_EmployeePayrollRow[] GettblCCS_EmployeePayrollRows() {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblCCS_EmployeePayroll_fk_constraint"] == null)) {
                    return new tblCCS_EmployeePayrollRow[0];
                }
                else {
                    return ((tblCCS_EmployeePayrollRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblCCS_EmployeePayroll_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblCCS_ScheduleEmployeeRelationRow[] GettblCCS_ScheduleEmployeeRelationRows() {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblCCS_ScheduleEmployeeRelation_fk_constraint"] == null)) {
                    return new tblCCS_ScheduleEmployeeRelationRow[0];
                }
                else {
                    return ((tblCCS_ScheduleEmployeeRelationRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblCCS_ScheduleEmployeeRelation_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_OCS_EmployeeRow[] GettblConfig_Attributes_OCS_EmployeeRows() {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_Attributes_OCS_Employee_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_OCS_EmployeeRow[0];
                }
                else {
                    return ((tblConfig_Attributes_OCS_EmployeeRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_Attributes_OCS_Employee_fk_constraint"])));
                }
            }
        }


        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblSecurity_RoleRow : global::System.Data.DataRow {
            private tblSecurity_RoleDataTable tabletblSecurity_Role;

            public global::jaltaRen.Lookup.SecurityRoleType GetRoleType() {
                return (global::jaltaRen.Lookup.SecurityRoleType) this.RoleType;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblSecurity_RoleRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblSecurity_Role = ((tblSecurity_RoleDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblSecurity_Role.PkeyColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RoleName {
                get {
                    return ((string)(this[this.tabletblSecurity_Role.RoleNameColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.RoleNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RoleDescription {
                get {
                    return ((string)(this[this.tabletblSecurity_Role.RoleDescriptionColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.RoleDescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Created {
                get {
                    return ((global::System.DateTime)(this[this.tabletblSecurity_Role.CreatedColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.CreatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastModified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblSecurity_Role.LastModifiedColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.LastModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long AccessMask {
                get {
                    return ((long)(this[this.tabletblSecurity_Role.AccessMaskColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.AccessMaskColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AccessMask2 {
                get {
                    return ((int)(this[this.tabletblSecurity_Role.AccessMask2Column]));
                }
                set {
                    this[this.tabletblSecurity_Role.AccessMask2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKReportList {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblSecurity_Role.FKReportListColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKReportList\' in table \'tblSecurity_Role\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKReportListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKReportDeviceList {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblSecurity_Role.FKReportDeviceListColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKReportDeviceList\' in table \'tblSecurity_Role\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKReportDeviceListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRealTimeGlobalProfileList {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblSecurity_Role.FKRealTimeGlobalProfileListColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKRealTimeGlobalProfileList\' in table \'tblSecurity_Role\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKRealTimeGlobalProfileListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRealTimeMonitorList {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblSecurity_Role.FKRealTimeMonitorListColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKRealTimeMonitorList\' in table \'tblSecurity_Role\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKRealTimeMonitorListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSiteList {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblSecurity_Role.FKSiteListColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSiteList\' in table \'tblSecurity_Role\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKSiteListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaxActivity {
                get {
                    return ((int)(this[this.tabletblSecurity_Role.MaxActivityColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MaxActivityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRealTimeUserChatList {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblSecurity_Role.FKRealTimeUserChatListColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKRealTimeUserChatList\' in table \'tblSecurity_Role\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKRealTimeUserChatListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRealTimeInteractiveDeviceList {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblSecurity_Role.FKRealTimeInteractiveDeviceListColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKRealTimeInteractiveDeviceList\' in table \'tblSecurity_Ro" +
                                "le\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKRealTimeInteractiveDeviceListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRealTimeDeviceList {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblSecurity_Role.FKRealTimeDeviceListColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKRealTimeDeviceList\' in table \'tblSecurity_Role\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKRealTimeDeviceListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSystem {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.IsSystemColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.IsSystemColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MayUseSoftPhone {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.MayUseSoftPhoneColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayUseSoftPhoneColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MayUseManagementConsole {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.MayUseManagementConsoleColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayUseManagementConsoleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MayManageGlobalCardDesigner {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.MayManageGlobalCardDesignerColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayManageGlobalCardDesignerColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
