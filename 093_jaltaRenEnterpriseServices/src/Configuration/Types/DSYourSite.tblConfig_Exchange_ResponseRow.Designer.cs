#pragma warning disable 1591

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        
        public partial class tblConfig_EmployeeGroupMembersRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_EmployeeGroupMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_EmployeeGroupMembers\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_EmployeeGroupMembers.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_EmployeeGroupMembers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_EmployeeGroupMembers.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_EmployeeGroupMembers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_EmployeeGroupMembers\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_EmployeeGroupMembers.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_EmployeeGroupMembers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_EmployeeGroupMembers\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_EmployeeGroupMembers.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_EmployeeGroupMembers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_EmployeeGroupMembers" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_EmployeeGroupMembers.ModifiedByClientIdColumn] = value;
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
                    return ((tblConfig_EmployeeGroupRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_EmployeeGroup_tblConfig_EmployeeGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_EmployeeGroup_tblConfig_EmployeeGroupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_EmployeeGroupMembers.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_EmployeeGroupMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_EmployeeGroupMembers.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_EmployeeGroupMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_EmployeeGroupMembers.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_EmployeeGroupMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_EmployeeGroupMembers.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_EmployeeGroupMembers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_Exchange_ResponseRow : global::System.Data.DataRow {
            
            private tblConfig_Exchange_ResponseDataTable tabletblConfig_Exchange_Response;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_Exchange_ResponseRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Exchange_Response = ((tblConfig_Exchange_ResponseDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Exchange_Response.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Exchange_Response.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    return ((string)(this[this.tabletblConfig_Exchange_Response.DescriptionColumn]));
                }
                set {
                    this[this.tabletblConfig_Exchange_Response.DescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Body {
                get {
                    return ((string)(this[this.tabletblConfig_Exchange_Response.BodyColumn]));
                }
                set {
                    this[this.tabletblConfig_Exchange_Response.BodyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool isHTML {
                get {
                    return ((bool)(this[this.tabletblConfig_Exchange_Response.isHTMLColumn]));
                }
                set {
                    this[this.tabletblConfig_Exchange_Response.isHTMLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Exchange_Response.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_Exchange_Response.Last_ModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Exchange_Response.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Exchange_Response.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Exchange_Response.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Exchange_Response\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Exchange_Response.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Exchange_Response.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Exchange_Response.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Exchange_Response.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Exchange_Response\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Exchange_Response.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Exchange_Response.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Exchange_Response" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Exchange_Response.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Exchange_Response.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Exchange_Response" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Exchange_Response.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Exchange_Response.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Exchange_Response.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Exchange_Response.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Exchange_Response.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Exchange_Response.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Exchange_Response.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Exchange_Response.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Exchange_Response.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Chat_QueueRow[] GettblConfig_Attributes_Chat_QueueRowsBytblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue_fk_constraint() {
                if ((this.Table.ChildRelations["tblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_Chat_QueueRow[0];
                }
                else {
                    return ((tblConfig_Attributes_Chat_QueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Chat_QueueRow[] GettblConfig_Attributes_Chat_QueueRowsBytblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue1_fk_constraint() {
                if ((this.Table.ChildRelations["tblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue1_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_Chat_QueueRow[0];
                }
                else {
                    return ((tblConfig_Attributes_Chat_QueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue1_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Exchange_QueueRow[] GettblConfig_Attributes_Exchange_QueueRowsBytblConfig_Exchange_Response_tblConfig_Attributes_Exchange_Queue_fk_constraint() {
                if ((this.Table.ChildRelations["tblConfig_Exchange_Response_tblConfig_Attributes_Exchange_Queue_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_Exchange_QueueRow[0];
                }
                else {
                    return ((tblConfig_Attributes_Exchange_QueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Exchange_Response_tblConfig_Attributes_Exchange_Queue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Exchange_QueueRow[] GettblConfig_Attributes_Exchange_QueueRowsBytblConfig_Exchange_Response_tblConfig_Attributes_Exchange_Queue1_fk_constraint() {
                if ((this.Table.ChildRelations["tblConfig_Exchange_Response_tblConfig_Attributes_Exchange_Queue1_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_Exchange_QueueRow[0];
                }
                else {
                    return ((tblConfig_Attributes_Exchange_QueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Exchange_Response_tblConfig_Attributes_Exchange_Queue1_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Fax_QueueRow[] GettblConfig_Attributes_Fax_QueueRowsBytblConfig_Exchange_Response_tblConfig_Attributes_Fax_Queue_fk_constraint() {
                if ((this.Table.ChildRelations["tblConfig_Exchange_Response_tblConfig_Attributes_Fax_Queue_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_Fax_QueueRow[0];
                }
                else {
                    return ((tblConfig_Attributes_Fax_QueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Exchange_Response_tblConfig_Attributes_Fax_Queue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Fax_QueueRow[] GettblConfig_Attributes_Fax_QueueRowsBytblConfig_Exchange_Response_tblConfig_Attributes_Fax_Queue1_fk_constraint() {
                if ((this.Table.ChildRelations["tblConfig_Exchange_Response_tblConfig_Attributes_Fax_Queue1_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_Fax_QueueRow[0];
                }
                else {
                    return ((tblConfig_Attributes_Fax_QueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Exchange_Response_tblConfig_Attributes_Fax_Queue1_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_ExtensionGroupRow : global::System.Data.DataRow {
            
            private tblConfig_ExtensionGroupDataTable tabletblConfig_ExtensionGroup;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_ExtensionGroupRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_ExtensionGroup = ((tblConfig_ExtensionGroupDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_ExtensionGroup.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_ExtensionGroup.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_ExtensionGroup.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_ExtensionGroup.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_ExtensionGroup.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_ExtensionGroup.Last_ModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Auto_Programmed {
                get {
                    return ((bool)(this[this.tabletblConfig_ExtensionGroup.Auto_ProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_ExtensionGroup.Auto_ProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_ExtensionGroup.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_ExtensionGroup.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKExtensionType {
                get {
                    return ((int)(this[this.tabletblConfig_ExtensionGroup.FKExtensionTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_ExtensionGroup.FKExtensionTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_ExtensionGroup.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_ExtensionGroup.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_ExtensionGroup.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_ExtensionGroup\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ExtensionGroup.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_ExtensionGroup.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_ExtensionGroup.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_ExtensionGroup.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_ExtensionGroup\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ExtensionGroup.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_ExtensionGroup.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_ExtensionGroup\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ExtensionGroup.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_ExtensionGroup.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_ExtensionGroup" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ExtensionGroup.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_ExtensionGroup.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_ExtensionGroup.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_ExtensionGroup.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_ExtensionGroup.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_ExtensionGroup.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_ExtensionGroup.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_ExtensionGroup.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_ExtensionGroup.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionGroupMembersRow[] GettblConfig_ExtensionGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_ExtensionGroup_tblConfig_ExtensionGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_ExtensionGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_ExtensionGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_ExtensionGroup_tblConfig_ExtensionGroupMembers_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_ExtensionGroupMembersRow : global::System.Data.DataRow {
            
            private tblConfig_ExtensionGroupMembersDataTable tabletblConfig_ExtensionGroupMembers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_ExtensionGroupMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_ExtensionGroupMembers = ((tblConfig_ExtensionGroupMembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKExtension {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_ExtensionGroupMembers.FKExtensionColumn]));
                }
                set {
                    this[this.tabletblConfig_ExtensionGroupMembers.FKExtensionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKExtensionGroup {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_ExtensionGroupMembers.FKExtensionGroupColumn]));
                }
                set {
                    this[this.tabletblConfig_ExtensionGroupMembers.FKExtensionGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_ExtensionGroupMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_ExtensionGroupMembers.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_ExtensionGroupMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_ExtensionGroupMembers\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ExtensionGroupMembers.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_ExtensionGroupMembers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_ExtensionGroupMembers.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_ExtensionGroupMembers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_ExtensionGroupMembers\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ExtensionGroupMembers.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_ExtensionGroupMembers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_ExtensionGroupMem" +
                                "bers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ExtensionGroupMembers.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_ExtensionGroupMembers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_ExtensionGroupM" +
                                "embers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ExtensionGroupMembers.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionRow tblConfig_ExtensionRow {
                get {
                    return ((tblConfig_ExtensionRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Extension_tblConfig_ExtensionGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Extension_tblConfig_ExtensionGroupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionGroupRow tblConfig_ExtensionGroupRow {
                get {
                    return ((tblConfig_ExtensionGroupRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_ExtensionGroup_tblConfig_ExtensionGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_ExtensionGroup_tblConfig_ExtensionGroupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_ExtensionGroupMembers.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_ExtensionGroupMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_ExtensionGroupMembers.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_ExtensionGroupMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_ExtensionGroupMembers.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_ExtensionGroupMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591
