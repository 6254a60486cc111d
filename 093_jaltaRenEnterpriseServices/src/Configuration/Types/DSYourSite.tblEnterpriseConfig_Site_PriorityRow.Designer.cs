namespace jaltaRen.EnterpriseServices.Configuration.Types {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblEnterpriseConfig_SiteRow : global::System.Data.DataRow {
            
            /// <summary>
            ///Get or set the value of the ModifiedBy column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Site.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterpriseConfig_Site\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.ModifiedByColumn] = value;
                }
            }
            
            /// <summary>
            ///Get or set the value of the CreatedByClientId column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Site.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterpriseConfig_Site\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.CreatedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            ///Get or set the value of the ModifiedByClientId column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Site.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterpriseConfig_Site\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.ModifiedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            ///Get or set the value of the EnableCCCChat column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool EnableCCCChat {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Site.EnableCCCChatColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.EnableCCCChatColumn] = value;
                }
            }
            
            /// <summary>
            ///Get or set the tblSmtpServersRow parent row.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblSmtpServersRow tblSmtpServersRow {
                get {
                    return ((tblSmtpServersRow)(this.GetParentRow(this.Table.ParentRelations["tblSmtpServers_tblEnterpriseConfig_Site_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblSmtpServers_tblEnterpriseConfig_Site_fk_constraint"]);
                }
            }
            
            /// <summary>
            ///Get or set the tblEnterpriseConfig_EnterpriseRow parent row.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_EnterpriseRow tblEnterpriseConfig_EnterpriseRow {
                get {
                    return ((tblEnterpriseConfig_EnterpriseRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint"]);
                }
            }
            
            /// <summary>
            ///Get or set the tblEnterpriseConfig_NodeRow parent row.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKNodeToClockAgainstNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site.FKNodeToClockAgainstColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKNodeToClockAgainstNull() {
                this[this.tabletblEnterpriseConfig_Site.FKNodeToClockAgainstColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKLanguageNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site.FKLanguageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKLanguageNull() {
                this[this.tabletblEnterpriseConfig_Site.FKLanguageColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSmtpServerNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site.FKSmtpServerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSmtpServerNull() {
                this[this.tabletblEnterpriseConfig_Site.FKSmtpServerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblEnterpriseConfig_Site.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblEnterpriseConfig_Site.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Site.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Site.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentRow[] GettblConfig_AgentRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint"] == null)) {
                    return new tblConfig_AgentRow[0];
                }
                else {
                    return ((tblConfig_AgentRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_User_EmployeeRow[] GettblConfig_Attributes_User_EmployeeRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_Attributes_User_Employee_fk_constrai" +
                        "nt"] == null)) {
                    return new tblConfig_Attributes_User_EmployeeRow[0];
                }
                else {
                    return ((tblConfig_Attributes_User_EmployeeRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_Attributes_User_Employee_fk_constrai" +
                                    "nt"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_EnterpriseRow[] GettblEnterpriseConfig_EnterpriseRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Enterprise_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_EnterpriseRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_EnterpriseRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Enterprise_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow[] GettblEnterpriseConfig_NodeRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_NodeRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_NodeRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Site_PriorityRow[] GettblEnterpriseConfig_Site_PriorityRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constrai" +
                        "nt"] == null)) {
                    return new tblEnterpriseConfig_Site_PriorityRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Site_PriorityRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constrai" +
                                    "nt"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_Site_PriorityRow : global::System.Data.DataRow {
            
            private tblEnterpriseConfig_Site_PriorityDataTable tabletblEnterpriseConfig_Site_Priority;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_Site_PriorityRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblEnterpriseConfig_Site_Priority = ((tblEnterpriseConfig_Site_PriorityDataTable)(this.Table));
            }
            
            /// <summary>
            ///Get or set the value of the FKSite column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSite {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Site_Priority.FKSiteColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.FKSiteColumn] = value;
                }
            }
            
            /// <summary>
            ///Get or set the value of the Priority1MediaType column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Priority1MediaType {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Site_Priority.Priority1MediaTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Priority1MediaType\' in table \'tblEnterpriseConfig_Site_Priority\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.Priority1MediaTypeColumn] = value;
                }
            }
            
            /// <summary>
            ///Get or set the value of the Priority2MediaType column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Priority2MediaType {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Site_Priority.Priority2MediaTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Priority2MediaType\' in table \'tblEnterpriseConfig_Site_Priority\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.Priority2MediaTypeColumn] = value;
                }
            }
            
            /// <summary>
            ///Get or set the value of the Priority3MediaType column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Priority3MediaType {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Site_Priority.Priority3MediaTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Priority3MediaType\' in table \'tblEnterpriseConfig_Site_Priority\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.Priority3MediaTypeColumn] = value;
                }
            }
            
            /// <summary>
            ///Get or set the value of the Priority4MediaType column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Priority4MediaType {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Site_Priority.Priority4MediaTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Priority4MediaType\' in table \'tblEnterpriseConfig_Site_Priority\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.Priority4MediaTypeColumn] = value;
                }
            }
            
            /// <summary>
            ///Get or set the value of the CreatedOn column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Site_Priority.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.CreatedOnColumn] = value;
                }
            }
            
            /// <summary>
            ///Get or set the value of the CreatedBy column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Site_Priority.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblEnterpriseConfig_Site_Priority\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.CreatedByColumn] = value;
                }
            }
            
            /// <summary>
            ///Get or set the value of the ModifiedOn column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Site_Priority.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.ModifiedOnColumn] = value;
                }
            }
            
            /// <summary>
            ///Get or set the value of the ModifiedBy column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Site_Priority.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterpriseConfig_Site_Priority\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.ModifiedByColumn] = value;
                }
            }
            
            /// <summary>
            ///Get or set the value of the CreatedByClientId column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Site_Priority.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterpriseConfig_Site_Priorit" +
                                "y\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.CreatedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            ///Get or set the value of the ModifiedByClientId column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Site_Priority.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterpriseConfig_Site_Prio" +
                                "rity\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.ModifiedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            ///Get or set the tblEnterpriseConfig_SiteRow parent row.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    return ((tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constra" +
                                "int"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constra" +
                            "int"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPriority1MediaTypeNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site_Priority.Priority1MediaTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPriority1MediaTypeNull() {
                this[this.tabletblEnterpriseConfig_Site_Priority.Priority1MediaTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPriority2MediaTypeNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site_Priority.Priority2MediaTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPriority2MediaTypeNull() {
                this[this.tabletblEnterpriseConfig_Site_Priority.Priority2MediaTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPriority3MediaTypeNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site_Priority.Priority3MediaTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPriority3MediaTypeNull() {
                this[this.tabletblEnterpriseConfig_Site_Priority.Priority3MediaTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPriority4MediaTypeNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site_Priority.Priority4MediaTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPriority4MediaTypeNull() {
                this[this.tabletblEnterpriseConfig_Site_Priority.Priority4MediaTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site_Priority.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblEnterpriseConfig_Site_Priority.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site_Priority.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblEnterpriseConfig_Site_Priority.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site_Priority.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Site_Priority.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site_Priority.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Site_Priority.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
    }
}
