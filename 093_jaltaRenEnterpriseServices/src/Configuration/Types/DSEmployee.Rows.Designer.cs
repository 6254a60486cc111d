namespace jaltaRen.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSEmployee : global::System.Data.DataSet {
        public partial class tblConfig_Attributes_User_EmployeeRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKEmployee {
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
                        throw new global::System.Data.StrongTypingException("The value for column \'MailServer\' in table \'tblConfig_Attributes_User_Employee\' is DB" +
                                "Null.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'PreferredPrinter\' in table \'tblConfig_Attributes_User_Employee" +
                                "\' is DBNull.", e);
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
            public short UseEmpEmailForReportDistribution {
                get {
                    try {
                        return ((short)(this[this.tabletblConfig_Attributes_User_Employee.UseEmpEmailForReportDistributionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UseEmpEmailForReportDistribution\' in table \'tblConfig_Attribut" +
                                "es_User_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Employee.UseEmpEmailForReportDistributionColumn] = value;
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
            public bool IsUseEmpEmailForReportDistributionNull() {
                return this.IsNull(this.tabletblConfig_Attributes_User_Employee.UseEmpEmailForReportDistributionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUseEmpEmailForReportDistributionNull() {
                this[this.tabletblConfig_Attributes_User_Employee.UseEmpEmailForReportDistributionColumn] = global::System.Convert.DBNull;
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
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_Attributes_User_PreferencesRow : global::System.Data.DataRow {
            
            private tblConfig_Attributes_User_PreferencesDataTable tabletblConfig_Attributes_User_Preferences;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_Attributes_User_PreferencesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Attributes_User_Preferences = ((tblConfig_Attributes_User_PreferencesDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_User_Preferences.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Preferences.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKUser {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_User_Preferences.FKUserColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Preferences.FKUserColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKLanguage {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_User_Preferences.FKLanguageColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Preferences.FKLanguageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ItemsToList {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_User_Preferences.ItemsToListColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Preferences.ItemsToListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool HammerEmployeeAssociation {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_User_Preferences.HammerEmployeeAssociationColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_User_Preferences.HammerEmployeeAssociationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_User_EmployeeRow tblConfig_Attributes_User_EmployeeRow {
                get {
                    return ((tblConfig_Attributes_User_EmployeeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Attributes_User_Employee_tblConfig_Attributes_User_Preferences_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Attributes_User_Employee_tblConfig_Attributes_User_Preferences_fk_constraint"]);
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_EmployeeExtensionMembersRow : global::System.Data.DataRow {
            
            private tblConfig_EmployeeExtensionMembersDataTable tabletblConfig_EmployeeExtensionMembers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_EmployeeExtensionMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_EmployeeExtensionMembers = ((tblConfig_EmployeeExtensionMembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKEmployee {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_EmployeeExtensionMembers.FKEmployeeColumn]));
                }
                set {
                    this[this.tabletblConfig_EmployeeExtensionMembers.FKEmployeeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKExtension {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_EmployeeExtensionMembers.FKExtensionColumn]));
                }
                set {
                    this[this.tabletblConfig_EmployeeExtensionMembers.FKExtensionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeRow tblConfig_EmployeeRow {
                get {
                    return ((tblConfig_EmployeeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Employee_tblConfig_EmployeeExtensionMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Employee_tblConfig_EmployeeExtensionMembers_fk_constraint"]);
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_EmployeeGroupRow : global::System.Data.DataRow {
            
            private tblConfig_EmployeeGroupDataTable tabletblConfig_EmployeeGroup;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_EmployeeGroupRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_EmployeeGroup = ((tblConfig_EmployeeGroupDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_EmployeeGroup.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_EmployeeGroup.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_EmployeeGroup.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_EmployeeGroup.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_EmployeeGroup.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_EmployeeGroup.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Auto_Programmed {
                get {
                    return ((bool)(this[this.tabletblConfig_EmployeeGroup.Auto_ProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_EmployeeGroup.Auto_ProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_EmployeeGroup.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_EmployeeGroup.Last_ModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeGroupMembersRow[] GettblConfig_EmployeeGroupMembersRows() {
                if ((this.Table.ChildRelations["FK_tblConfig_EmployeeGroup_tblConfig_EmployeeGroupMembers"] == null)) {
                    return new tblConfig_EmployeeGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_EmployeeGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["FK_tblConfig_EmployeeGroup_tblConfig_EmployeeGroupMembers"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeGroupDivisionMembersRow[] GettblConfig_EmployeeGroupDivisionMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_EmployeeGroup_tblConfig_EmployeeGroupDivisionMembers_fk_constraint"] == null)) {
                    return new tblConfig_EmployeeGroupDivisionMembersRow[0];
                }
                else {
                    return ((tblConfig_EmployeeGroupDivisionMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_EmployeeGroup_tblConfig_EmployeeGroupDivisionMembers_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_EmployeeGroupDivisionMembersRow : global::System.Data.DataRow {
            
            private tblConfig_EmployeeGroupDivisionMembersDataTable tabletblConfig_EmployeeGroupDivisionMembers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_EmployeeGroupDivisionMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_EmployeeGroupDivisionMembers = ((tblConfig_EmployeeGroupDivisionMembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKDivision {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_EmployeeGroupDivisionMembers.FKDivisionColumn]));
                }
                set {
                    this[this.tabletblConfig_EmployeeGroupDivisionMembers.FKDivisionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKEmployeeGroup {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_EmployeeGroupDivisionMembers.FKEmployeeGroupColumn]));
                }
                set {
                    this[this.tabletblConfig_EmployeeGroupDivisionMembers.FKEmployeeGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeGroupRow tblConfig_EmployeeGroupRow {
                get {
                    return ((tblConfig_EmployeeGroupRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_EmployeeGroup_tblConfig_EmployeeGroupDivisionMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_EmployeeGroup_tblConfig_EmployeeGroupDivisionMembers_fk_constraint"]);
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_EmployeeGroupMembersRow : global::System.Data.DataRow {
            
            private tblConfig_EmployeeGroupMembersDataTable tabletblConfig_EmployeeGroupMembers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_EmployeeGroupMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_EmployeeGroupMembers = ((tblConfig_EmployeeGroupMembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKEmployee {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_EmployeeGroupMembers.FKEmployeeColumn]));
                }
                set {
                    this[this.tabletblConfig_EmployeeGroupMembers.FKEmployeeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKEmployeeGroup {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_EmployeeGroupMembers.FKEmployeeGroupColumn]));
                }
                set {
                    this[this.tabletblConfig_EmployeeGroupMembers.FKEmployeeGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeRow tblConfig_EmployeeRow {
                get {
                    return ((tblConfig_EmployeeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Employee_tblConfig_EmployeeGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Employee_tblConfig_EmployeeGroupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeGroupRow tblConfig_EmployeeGroupRow {
                get {
                    return ((tblConfig_EmployeeGroupRow)(this.GetParentRow(this.Table.ParentRelations["FK_tblConfig_EmployeeGroup_tblConfig_EmployeeGroupMembers"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_tblConfig_EmployeeGroup_tblConfig_EmployeeGroupMembers"]);
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblStateRow : global::System.Data.DataRow {
            
            private tblStateDataTable tabletblState;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblStateRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblState = ((tblStateDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblState.PkeyColumn]));
                }
                set {
                    this[this.tabletblState.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sbyte AvailableState {
                get {
                    return ((sbyte)(this[this.tabletblState.AvailableStateColumn]));
                }
                set {
                    this[this.tabletblState.AvailableStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sbyte EventState {
                get {
                    return ((sbyte)(this[this.tabletblState.EventStateColumn]));
                }
                set {
                    this[this.tabletblState.EventStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime EventStartedAt {
                get {
                    return ((global::System.DateTime)(this[this.tabletblState.EventStartedAtColumn]));
                }
                set {
                    this[this.tabletblState.EventStartedAtColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Extension {
                get {
                    return ((string)(this[this.tabletblState.ExtensionColumn]));
                }
                set {
                    this[this.tabletblState.ExtensionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Path {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblState.PathColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Path\' in table \'tblState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblState.PathColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sbyte MakeBusyCode {
                get {
                    return ((sbyte)(this[this.tabletblState.MakeBusyCodeColumn]));
                }
                set {
                    this[this.tabletblState.MakeBusyCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid AgentID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblState.AgentIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AgentID\' in table \'tblState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblState.AgentIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan TimeInState {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tabletblState.TimeInStateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TimeInState\' in table \'tblState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblState.TimeInStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSecondary {
                get {
                    return ((bool)(this[this.tabletblState.IsSecondaryColumn]));
                }
                set {
                    this[this.tabletblState.IsSecondaryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IMState {
                get {
                    return ((int)(this[this.tabletblState.IMStateColumn]));
                }
                set {
                    this[this.tabletblState.IMStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CallerName {
                get {
                    return ((string)(this[this.tabletblState.CallerNameColumn]));
                }
                set {
                    this[this.tabletblState.CallerNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CallerPhoneNumber {
                get {
                    return ((string)(this[this.tabletblState.CallerPhoneNumberColumn]));
                }
                set {
                    this[this.tabletblState.CallerPhoneNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DNIS {
                get {
                    return ((string)(this[this.tabletblState.DNISColumn]));
                }
                set {
                    this[this.tabletblState.DNISColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CollectedDigits {
                get {
                    return ((string)(this[this.tabletblState.CollectedDigitsColumn]));
                }
                set {
                    this[this.tabletblState.CollectedDigitsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTollFraud {
                get {
                    return ((bool)(this[this.tabletblState.IsTollFraudColumn]));
                }
                set {
                    this[this.tabletblState.IsTollFraudColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CallCost {
                get {
                    return ((decimal)(this[this.tabletblState.CallCostColumn]));
                }
                set {
                    this[this.tabletblState.CallCostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CallEstablishedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblState.CallEstablishedOnColumn]));
                }
                set {
                    this[this.tabletblState.CallEstablishedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sbyte DNDCode {
                get {
                    return ((sbyte)(this[this.tabletblState.DNDCodeColumn]));
                }
                set {
                    this[this.tabletblState.DNDCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DNDNotes {
                get {
                    return ((string)(this[this.tabletblState.DNDNotesColumn]));
                }
                set {
                    this[this.tabletblState.DNDNotesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal TollFraudThreshold {
                get {
                    return ((decimal)(this[this.tabletblState.TollFraudThresholdColumn]));
                }
                set {
                    this[this.tabletblState.TollFraudThresholdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeRow tblConfig_EmployeeRow {
                get {
                    return ((tblConfig_EmployeeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_EmployeetblState"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_EmployeetblState"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPathNull() {
                return this.IsNull(this.tabletblState.PathColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPathNull() {
                this[this.tabletblState.PathColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAgentIDNull() {
                return this.IsNull(this.tabletblState.AgentIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAgentIDNull() {
                this[this.tabletblState.AgentIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTimeInStateNull() {
                return this.IsNull(this.tabletblState.TimeInStateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTimeInStateNull() {
                this[this.tabletblState.TimeInStateColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblEnterpriseConfig_NodeRow : global::System.Data.DataRow {
            
            private tblEnterpriseConfig_NodeDataTable tabletblEnterpriseConfig_Node;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_NodeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblEnterpriseConfig_Node = ((tblEnterpriseConfig_NodeDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NodeID {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node.NodeIDColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.NodeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node.NameColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime NodeTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node.NodeTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NodeTime\' in table \'tblEnterpriseConfig_Node\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.NodeTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKClusterName {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node.FKClusterNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKClusterName\' in table \'tblEnterpriseConfig_Node\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.FKClusterNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short MediaServerController {
                get {
                    return ((short)(this[this.tabletblEnterpriseConfig_Node.MediaServerControllerColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.MediaServerControllerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKFailOver {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node.FKFailOverColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKFailOver\' in table \'tblEnterpriseConfig_Node\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.FKFailOverColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserName {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node.UserNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserName\' in table \'tblEnterpriseConfig_Node\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.UserNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Password {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node.PasswordColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Password\' in table \'tblEnterpriseConfig_Node\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.PasswordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNodeTimeNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.NodeTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNodeTimeNull() {
                this[this.tabletblEnterpriseConfig_Node.NodeTimeColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591
