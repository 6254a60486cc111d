namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_DNISRow : global::System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_DNISGroupMembersRow[] GettblConfig_DNISGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_DNIS_tblConfig_DNISGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_DNISGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_DNISGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_DNIS_tblConfig_DNISGroupMembers_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_DNISGroupRow : global::System.Data.DataRow {
            
            private tblConfig_DNISGroupDataTable tabletblConfig_DNISGroup;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_DNISGroupRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_DNISGroup = ((tblConfig_DNISGroupDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_DNISGroup.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_DNISGroup.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_DNISGroup.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_DNISGroup.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_DNISGroup.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_DNISGroup.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Auto_Programmed {
                get {
                    return ((bool)(this[this.tabletblConfig_DNISGroup.Auto_ProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_DNISGroup.Auto_ProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_DNISGroup.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_DNISGroup.Last_ModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_DNISGroup.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_DNISGroup.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_DNISGroup.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_DNISGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DNISGroup.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_DNISGroup.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_DNISGroup.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_DNISGroup.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_DNISGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DNISGroup.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_DNISGroup.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_DNISGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DNISGroup.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_DNISGroup.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_DNISGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DNISGroup.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_DNISGroup.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_DNISGroup.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_DNISGroup.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_DNISGroup.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_DNISGroup.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_DNISGroup.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_DNISGroup.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_DNISGroup.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_DNISGroupMembersRow[] GettblConfig_DNISGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_DNISGroup_tblConfig_DNISGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_DNISGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_DNISGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_DNISGroup_tblConfig_DNISGroupMembers_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_DNISGroupMembersRow : global::System.Data.DataRow {
            
            private tblConfig_DNISGroupMembersDataTable tabletblConfig_DNISGroupMembers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_DNISGroupMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_DNISGroupMembers = ((tblConfig_DNISGroupMembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKDNIS {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_DNISGroupMembers.FKDNISColumn]));
                }
                set {
                    this[this.tabletblConfig_DNISGroupMembers.FKDNISColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKDNISGroup {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_DNISGroupMembers.FKDNISGroupColumn]));
                }
                set {
                    this[this.tabletblConfig_DNISGroupMembers.FKDNISGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_DNISGroupMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_DNISGroupMembers.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_DNISGroupMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_DNISGroupMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DNISGroupMembers.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_DNISGroupMembers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_DNISGroupMembers.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_DNISGroupMembers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_DNISGroupMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DNISGroupMembers.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_DNISGroupMembers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_DNISGroupMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DNISGroupMembers.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_DNISGroupMembers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_DNISGroupMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DNISGroupMembers.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_DNISRow tblConfig_DNISRow {
                get {
                    return ((tblConfig_DNISRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_DNIS_tblConfig_DNISGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_DNIS_tblConfig_DNISGroupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_DNISGroupRow tblConfig_DNISGroupRow {
                get {
                    return ((tblConfig_DNISGroupRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_DNISGroup_tblConfig_DNISGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_DNISGroup_tblConfig_DNISGroupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_DNISGroupMembers.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_DNISGroupMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_DNISGroupMembers.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_DNISGroupMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_DNISGroupMembers.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_DNISGroupMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_DNISGroupMembers.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_DNISGroupMembers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_EmployeeExtensionMembersRow : global::System.Data.DataRow {
            
            private tblConfig_EmployeeExtensionMembersDataTable tabletblConfig_EmployeeExtensionMembers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_EmployeeExtensionMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_EmployeeExtensionMembers = ((tblConfig_EmployeeExtensionMembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKEmployee {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_EmployeeExtensionMembers.FKEmployeeColumn]));
                }
                set {
                    this[this.tabletblConfig_EmployeeExtensionMembers.FKEmployeeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKExtension {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_EmployeeExtensionMembers.FKExtensionColumn]));
                }
                set {
                    this[this.tabletblConfig_EmployeeExtensionMembers.FKExtensionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_EmployeeExtensionMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_EmployeeExtensionMembers.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_EmployeeExtensionMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_EmployeeExtensionMembers\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_EmployeeExtensionMembers.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_EmployeeExtensionMembers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_EmployeeExtensionMembers.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_EmployeeExtensionMembers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_EmployeeExtensionMembers\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_EmployeeExtensionMembers.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_EmployeeExtensionMembers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_EmployeeExtensionMembe" +
                                "rs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_EmployeeExtensionMembers.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_EmployeeExtensionMembers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_EmployeeExtensionMemb" +
                                "ers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_EmployeeExtensionMembers.ModifiedByClientIdColumn] = value;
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
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionRow tblConfig_ExtensionRow {
                get {
                    return ((tblConfig_ExtensionRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Extension_tblConfig_EmployeeExtensionMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Extension_tblConfig_EmployeeExtensionMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_EmployeeExtensionMembers.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_EmployeeExtensionMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_EmployeeExtensionMembers.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_EmployeeExtensionMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_EmployeeExtensionMembers.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_EmployeeExtensionMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_EmployeeExtensionMembers.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_EmployeeExtensionMembers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_EmployeeGroupRow : global::System.Data.DataRow {
            
            private tblConfig_EmployeeGroupDataTable tabletblConfig_EmployeeGroup;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_EmployeeGroupRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_EmployeeGroup = ((tblConfig_EmployeeGroupDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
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
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_EmployeeGroup.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_EmployeeGroup.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_EmployeeGroup.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_EmployeeGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_EmployeeGroup.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_EmployeeGroup.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_EmployeeGroup.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_EmployeeGroup.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_EmployeeGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_EmployeeGroup.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_EmployeeGroup.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_EmployeeGroup\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_EmployeeGroup.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_EmployeeGroup.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_EmployeeGroup\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_EmployeeGroup.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_EmployeeGroup.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_EmployeeGroup.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_EmployeeGroup.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_EmployeeGroup.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_EmployeeGroup.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_EmployeeGroup.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_EmployeeGroup.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_EmployeeGroup.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeGroupMembersRow[] GettblConfig_EmployeeGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_EmployeeGroup_tblConfig_EmployeeGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_EmployeeGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_EmployeeGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_EmployeeGroup_tblConfig_EmployeeGroupMembers_fk_constraint"])));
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
            public System.Guid FKEmployee {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_EmployeeGroupMembers.FKEmployeeColumn]));
                }
                set {
                    this[this.tabletblConfig_EmployeeGroupMembers.FKEmployeeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKEmployeeGroup {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_EmployeeGroupMembers.FKEmployeeGroupColumn]));
                }
                set {
                    this[this.tabletblConfig_EmployeeGroupMembers.FKEmployeeGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_EmployeeGroupMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_EmployeeGroupMembers.CreatedOnColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
