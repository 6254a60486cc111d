namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblLookup_AuditCallsRow : global::System.Data.DataRow {
            
            private tblLookup_AuditCallsDataTable tabletblLookup_AuditCalls;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblLookup_AuditCallsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblLookup_AuditCalls = ((tblLookup_AuditCallsDataTable)(this.Table));
            }
            
            /// <summary>
            ///Get or set the value of the PKey column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PKey {
                get {
                    return ((int)(this[this.tabletblLookup_AuditCalls.PKeyColumn]));
                }
                set {
                    this[this.tabletblLookup_AuditCalls.PKeyColumn] = value;
                }
            }
            
            /// <summary>
            ///Get or set the value of the Description column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    return ((string)(this[this.tabletblLookup_AuditCalls.DescriptionColumn]));
                }
                set {
                    this[this.tabletblLookup_AuditCalls.DescriptionColumn] = value;
                }
            }
            
            /// <summary>
            ///Get or set the value of the ValueSeconds column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ValueSeconds {
                get {
                    try {
                        return ((int)(this[this.tabletblLookup_AuditCalls.ValueSecondsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ValueSeconds\' in table \'tblLookup_AuditCalls\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblLookup_AuditCalls.ValueSecondsColumn] = value;
                }
            }
            
            /// <summary>
            ///Get or set the value of the CreatedOn column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblLookup_AuditCalls.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblLookup_AuditCalls.CreatedOnColumn] = value;
                }
            }
            
            /// <summary>
            ///Get or set the value of the CreatedBy column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblLookup_AuditCalls.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblLookup_AuditCalls\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblLookup_AuditCalls.CreatedByColumn] = value;
                }
            }
            
            /// <summary>
            ///Get or set the value of the ModifiedOn column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblLookup_AuditCalls.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblLookup_AuditCalls.ModifiedOnColumn] = value;
                }
            }
            
            /// <summary>
            ///Get or set the value of the ModifiedBy column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblLookup_AuditCalls.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblLookup_AuditCalls\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblLookup_AuditCalls.ModifiedByColumn] = value;
                }
            }
            
            /// <summary>
            ///Get or set the value of the CreatedByClientId column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblLookup_AuditCalls.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblLookup_AuditCalls\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tabletblLookup_AuditCalls.CreatedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            ///Get or set the value of the ModifiedByClientId column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblLookup_AuditCalls.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblLookup_AuditCalls\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblLookup_AuditCalls.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsValueSecondsNull() {
                return this.IsNull(this.tabletblLookup_AuditCalls.ValueSecondsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetValueSecondsNull() {
                this[this.tabletblLookup_AuditCalls.ValueSecondsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblLookup_AuditCalls.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblLookup_AuditCalls.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblLookup_AuditCalls.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblLookup_AuditCalls.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblLookup_AuditCalls.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblLookup_AuditCalls.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblLookup_AuditCalls.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblLookup_AuditCalls.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow[] GettblEnterpriseConfig_NodeRowsBytblLookup_AuditCalls_tblEnterpriseConfig_Node_fk_constraint() {
                if ((this.Table.ChildRelations["tblLookup_AuditCalls_tblEnterpriseConfig_Node_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_NodeRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_NodeRow[])(base.GetChildRows(this.Table.ChildRelations["tblLookup_AuditCalls_tblEnterpriseConfig_Node_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow[] GettblEnterpriseConfig_NodeRowsBytblLookup_AuditCalls_tblEnterpriseConfig_Node1_fk_constraint() {
                if ((this.Table.ChildRelations["tblLookup_AuditCalls_tblEnterpriseConfig_Node1_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_NodeRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_NodeRow[])(base.GetChildRows(this.Table.ChildRelations["tblLookup_AuditCalls_tblEnterpriseConfig_Node1_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow[] GettblEnterpriseConfig_NodeRowsBytblLookup_AuditCalls_tblEnterpriseConfig_Node2_fk_constraint() {
                if ((this.Table.ChildRelations["tblLookup_AuditCalls_tblEnterpriseConfig_Node2_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_NodeRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_NodeRow[])(base.GetChildRows(this.Table.ChildRelations["tblLookup_AuditCalls_tblEnterpriseConfig_Node2_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblLookup_CountryRow : global::System.Data.DataRow {
            
            private tblLookup_CountryDataTable tabletblLookup_Country;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblLookup_CountryRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblLookup_Country = ((tblLookup_CountryDataTable)(this.Table));
            }
            
            /// <summary>
            ///Get or set the value of the PKey column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PKey {
                get {
                    return ((int)(this[this.tabletblLookup_Country.PKeyColumn]));
                }
                set {
                    this[this.tabletblLookup_Country.PKeyColumn] = value;
                }
            }
            
            /// <summary>
            ///Get or set the value of the Name column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblLookup_Country.NameColumn]));
                }
                set {
                    this[this.tabletblLookup_Country.NameColumn] = value;
                }
            }
            
            /// <summary>
            ///Get or set the value of the Code column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Code {
                get {
                    return ((string)(this[this.tabletblLookup_Country.CodeColumn]));
                }
                set {
                    this[this.tabletblLookup_Country.CodeColumn] = value;
                }
            }
            
            /// <summary>
            ///Get or set the value of the CreatedOn column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblLookup_Country.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblLookup_Country.CreatedOnColumn] = value;
                }
            }
            
            /// <summary>
            ///Get or set the value of the CreatedBy column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblLookup_Country.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblLookup_Country\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblLookup_Country.CreatedByColumn] = value;
                }
            }
        }
    }
}
