namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_AccountCodeRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_AccountCode.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_AccountCode.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_AccountCode.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_AccountCode\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AccountCode.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClassificationCodeEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_AccountCode.IsClassificationCodeEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_AccountCode.IsClassificationCodeEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_AccountCode.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_AccountCode\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AccountCode.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_AccountCode.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_AccountCode\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AccountCode.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CategoryPath {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_AccountCode.CategoryPathColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CategoryPath\' in table \'tblConfig_AccountCode\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AccountCode.CategoryPathColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeRow tblConfig_EmployeeRow {
                get {
                    return ((tblConfig_EmployeeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Employee_tblConfig_AccountCode_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Employee_tblConfig_AccountCode_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKEmployeeNull() {
                return this.IsNull(this.tabletblConfig_AccountCode.FKEmployeeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKEmployeeNull() {
                this[this.tabletblConfig_AccountCode.FKEmployeeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_AccountCode.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_AccountCode.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_AccountCode.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_AccountCode.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_AccountCode.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_AccountCode.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_AccountCode.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_AccountCode.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCategoryPathNull() {
                return this.IsNull(this.tabletblConfig_AccountCode.CategoryPathColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCategoryPathNull() {
                this[this.tabletblConfig_AccountCode.CategoryPathColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_SubscriberAccountCodeMembersRow[] GettblConfig_CA_SubscriberAccountCodeMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_AccountCode_tblConfig_CA_SubscriberAccountCodeMembers_fk_constraint"] == null)) {
                    return new tblConfig_CA_SubscriberAccountCodeMembersRow[0];
                }
                else {
                    return ((tblConfig_CA_SubscriberAccountCodeMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_AccountCode_tblConfig_CA_SubscriberAccountCodeMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AccountCodeGroupMembersRow[] GettblConfig_AccountCodeGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_AccountCode_tblConfig_AccountCodeGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_AccountCodeGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_AccountCodeGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_AccountCode_tblConfig_AccountCodeGroupMembers_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_AgentGroupMembersRow : global::System.Data.DataRow {
            
            private tblConfig_AgentGroupMembersDataTable tabletblConfig_AgentGroupMembers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_AgentGroupMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_AgentGroupMembers = ((tblConfig_AgentGroupMembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_AgentGroupMembers.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroupMembers.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKAgent {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_AgentGroupMembers.FKAgentColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroupMembers.FKAgentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKAgentGroup {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_AgentGroupMembers.FKAgentGroupColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroupMembers.FKAgentGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SkillLevel {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_AgentGroupMembers.SkillLevelColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SkillLevel\' in table \'tblConfig_AgentGroupMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AgentGroupMembers.SkillLevelColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_AgentGroupMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroupMembers.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_AgentGroupMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_AgentGroupMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AgentGroupMembers.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_AgentGroupMembers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroupMembers.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_AgentGroupMembers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_AgentGroupMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AgentGroupMembers.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_AgentGroupMembers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_AgentGroupMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AgentGroupMembers.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_AgentGroupMembers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_AgentGroupMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AgentGroupMembers.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDefault {
                get {
                    return ((bool)(this[this.tabletblConfig_AgentGroupMembers.IsDefaultColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroupMembers.IsDefaultColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentRow tblConfig_AgentRow {
                get {
                    return ((tblConfig_AgentRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupRow tblConfig_AgentGroupRow {
                get {
                    return ((tblConfig_AgentGroupRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSkillLevelNull() {
                return this.IsNull(this.tabletblConfig_AgentGroupMembers.SkillLevelColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSkillLevelNull() {
                this[this.tabletblConfig_AgentGroupMembers.SkillLevelColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_AgentGroupMembers.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_AgentGroupMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_AgentGroupMembers.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_AgentGroupMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_AgentGroupMembers.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_AgentGroupMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_AgentGroupMembers.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_AgentGroupMembers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }



        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_ANIRow : global::System.Data.DataRow {
            
            private tblConfig_ANIDataTable tabletblConfig_ANI;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_ANIRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_ANI = ((tblConfig_ANIDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_ANI.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_ANI.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_ANI.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_ANI.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ANI {
                get {
                    return ((string)(this[this.tabletblConfig_ANI.ANIColumn]));
                }
                set {
                    this[this.tabletblConfig_ANI.ANIColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DigitsToFollow {
                get {
                    return ((int)(this[this.tabletblConfig_ANI.DigitsToFollowColumn]));
                }
                set {
                    this[this.tabletblConfig_ANI.DigitsToFollowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Auto_Programmed {
                get {
                    return ((bool)(this[this.tabletblConfig_ANI.Auto_ProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_ANI.Auto_ProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_ANI.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_ANI.Last_ModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_ANI.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_ANI.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_ANI.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_ANI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ANI.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_ANI.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_ANI.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_ANI.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_ANI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ANI.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_ANI.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_ANI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ANI.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_ANI.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_ANI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ANI.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_ANI.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_ANI.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_ANI.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_ANI.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_ANI.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_ANI.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_ANI.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_ANI.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_Attributes_6150_EmployeeRow : global::System.Data.DataRow {
            
            private tblConfig_Attributes_6150_EmployeeDataTable tabletblConfig_Attributes_6150_Employee;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_Attributes_6150_EmployeeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Attributes_6150_Employee = ((tblConfig_Attributes_6150_EmployeeDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_6150_Employee.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_6150_Employee.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BackOfficeURL {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_6150_Employee.BackOfficeURLColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_6150_Employee.BackOfficeURLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EmployeePublicFolderName {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_6150_Employee.EmployeePublicFolderNameColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_6150_Employee.EmployeePublicFolderNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKEmployee {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_6150_Employee.FKEmployeeColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_6150_Employee.FKEmployeeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool DeviceIsOk {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_6150_Employee.DeviceIsOkColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_6150_Employee.DeviceIsOkColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DeviceLastTested {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_6150_Employee.DeviceLastTestedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeviceLastTested\' in table \'tblConfig_Attributes_6150_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_6150_Employee.DeviceLastTestedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_6150_Employee.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_6150_Employee.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_6150_Employee.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Attributes_6150_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_6150_Employee.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_6150_Employee.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_6150_Employee.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_6150_Employee.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Attributes_6150_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_6150_Employee.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_6150_Employee.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Attributes_6150_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_6150_Employee.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_6150_Employee.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Attributes_6150_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_6150_Employee.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeRow tblConfig_EmployeeRow {
                get {
                    return ((tblConfig_EmployeeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeviceLastTestedNull() {
                return this.IsNull(this.tabletblConfig_Attributes_6150_Employee.DeviceLastTestedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeviceLastTestedNull() {
                this[this.tabletblConfig_Attributes_6150_Employee.DeviceLastTestedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_6150_Employee.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Attributes_6150_Employee.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_6150_Employee.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Attributes_6150_Employee.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_6150_Employee.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Attributes_6150_Employee.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_6150_Employee.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Attributes_6150_Employee.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_Attributes_Chat_QueueRow : global::System.Data.DataRow {
            
            private tblConfig_Attributes_Chat_QueueDataTable tabletblConfig_Attributes_Chat_Queue;
        }
    }
#pragma warning restore 1591
}

#pragma warning restore 1591
