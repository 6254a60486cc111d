namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_Attributes_User_EmployeeRow : global::System.Data.DataRow {
            private tblConfig_Attributes_User_EmployeeDataTable tabletblConfig_Attributes_User_Employee;

            public global::System.Guid GetSiteId() {
                return this.IsFKRealtimeSiteNull() ? global::System.Guid.Empty : FKRealtimeSite;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_Attributes_User_EmployeeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Attributes_User_Employee = ((tblConfig_Attributes_User_EmployeeDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_User_Employee.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LoginUserName {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_User_Employee.LoginUserNameColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.LoginUserNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Password {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_User_Employee.PasswordColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.PasswordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Created {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_User_Employee.CreatedColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.CreatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastLogin {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_User_Employee.LastLoginColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.LastLoginColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRealtimeSite {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_User_Employee.FKRealtimeSiteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKRealtimeSite\' in table \'tblConfig_Attributes_User_Employee\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.FKRealtimeSiteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSecurityRole {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_User_Employee.FKSecurityRoleColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.FKSecurityRoleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKEmployee {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_User_Employee.FKEmployeeColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.FKEmployeeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MailServer {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_User_Employee.MailServerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MailServer\' in table \'tblConfig_Attributes_User_Employee\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.MailServerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PreferredPrinter {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_User_Employee.PreferredPrinterColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PreferredPrinter\' in table \'tblConfig_Attributes_User_Employe" +
                                "e\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.PreferredPrinterColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool PrintLocally {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_User_Employee.PrintLocallyColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.PrintLocallyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UseEmpEmailForReportDistribution {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_User_Employee.UseEmpEmailForReportDistributionColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.UseEmpEmailForReportDistributionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_User_Employee.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_User_Employee.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Attributes_User_Employee\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_User_Employee.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_User_Employee.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Attributes_User_Employee\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_User_Employee.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Attributes_User_Empl" +
                                "oyee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_User_Employee.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Attributes_User_E" +
                                "mployee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeRow tblConfig_EmployeeRow {
                get {
                    return ((tblConfig_EmployeeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Employee_tblConfig_Attributes_User_Employee_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Employee_tblConfig_Attributes_User_Employee_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    return ((tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_Attributes_User_Employee_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_Attributes_User_Employee_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblSecurity_RoleRow tblSecurity_RoleRow {
                get {
                    return ((tblSecurity_RoleRow)(this.GetParentRow(this.Table.ParentRelations["tblSecurity_Role_tblConfig_Attributes_User_Employee_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblSecurity_Role_tblConfig_Attributes_User_Employee_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKRealtimeSiteNull() {
                return this.IsNull(this.tabletblConfig_Attributes_User_Employee.FKRealtimeSiteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKRealtimeSiteNull() {
                this[this.tabletblConfig_Attributes_User_Employee.FKRealtimeSiteColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMailServerNull() {
                return this.IsNull(this.tabletblConfig_Attributes_User_Employee.MailServerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMailServerNull() {
                this[this.tabletblConfig_Attributes_User_Employee.MailServerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPreferredPrinterNull() {
                return this.IsNull(this.tabletblConfig_Attributes_User_Employee.PreferredPrinterColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPreferredPrinterNull() {
                this[this.tabletblConfig_Attributes_User_Employee.PreferredPrinterColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_User_Employee.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Attributes_User_Employee.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_User_Employee.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Attributes_User_Employee.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_User_Employee.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Attributes_User_Employee.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_User_Employee.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Attributes_User_Employee.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblContact_MailAddressRow[] GettblContact_MailAddressRows() {
                if ((this.Table.ChildRelations["tblConfig_Attributes_User_Employee_tblContact_MailAddress_fk_constraint"] == null)) {
                    return new tblContact_MailAddressRow[0];
                }
                else {
                    return ((tblContact_MailAddressRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Attributes_User_Employee_tblContact_MailAddress_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblContact_MailGroupRow[] GettblContact_MailGroupRows() {
                if ((this.Table.ChildRelations["tblConfig_Attributes_User_Employee_tblContact_MailGroup_fk_constraint"] == null)) {
                    return new tblContact_MailGroupRow[0];
                }
                else {
                    return ((tblContact_MailGroupRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Attributes_User_Employee_tblContact_MailGroup_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_User_PreferencesRow[] GettblConfig_Attributes_User_PreferencesRows() {
                if ((this.Table.ChildRelations["tblConfig_Attributes_User_Employee_tblConfig_Attributes_User_Preferences_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_User_PreferencesRow[0];
                }
                else {
                    return ((tblConfig_Attributes_User_PreferencesRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Attributes_User_Employee_tblConfig_Attributes_User_Preferences_fk_constraint"])));
                }
            }
        }
    }
}
