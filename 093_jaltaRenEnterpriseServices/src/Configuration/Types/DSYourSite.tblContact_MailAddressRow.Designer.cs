namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        public partial class tblConfig_AccountCodeGroupRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_AccountCodeGroup.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_AccountCodeGroup\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AccountCodeGroup.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_AccountCodeGroup.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_AccountCodeGroup.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_AccountCodeGroup.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_AccountCodeGroup.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_AccountCodeGroup.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_AccountCodeGroup.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_AccountCodeGroup.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_AccountCodeGroup.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AccountCodeGroupMembersRow[] GettblConfig_AccountCodeGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_AccountCodeGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_AccountCodeGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_AccountCodeGroupMembersRow : global::System.Data.DataRow {
            
            private tblConfig_AccountCodeGroupMembersDataTable tabletblConfig_AccountCodeGroupMembers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_AccountCodeGroupMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_AccountCodeGroupMembers = ((tblConfig_AccountCodeGroupMembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKAccountCode {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_AccountCodeGroupMembers.FKAccountCodeColumn]));
                }
                set {
                    this[this.tabletblConfig_AccountCodeGroupMembers.FKAccountCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKAccountCodeGroup {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_AccountCodeGroupMembers.FKAccountCodeGroupColumn]));
                }
                set {
                    this[this.tabletblConfig_AccountCodeGroupMembers.FKAccountCodeGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_AccountCodeGroupMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_AccountCodeGroupMembers.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_AccountCodeGroupMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_AccountCodeGroupMembers\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AccountCodeGroupMembers.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_AccountCodeGroupMembers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_AccountCodeGroupMembers.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_AccountCodeGroupMembers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_AccountCodeGroupMembers\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AccountCodeGroupMembers.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_AccountCodeGroupMembers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_AccountCodeGroupMembe" +
                                "rs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AccountCodeGroupMembers.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_AccountCodeGroupMembers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_AccountCodeGroupMem" +
                                "bers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AccountCodeGroupMembers.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AccountCodeRow tblConfig_AccountCodeRow {
                get {
                    return ((tblConfig_AccountCodeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_AccountCode_tblConfig_AccountCodeGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_AccountCode_tblConfig_AccountCodeGroupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AccountCodeGroupRow tblConfig_AccountCodeGroupRow {
                get {
                    return ((tblConfig_AccountCodeGroupRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_AccountCodeGroupMembers.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_AccountCodeGroupMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_AccountCodeGroupMembers.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_AccountCodeGroupMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_AccountCodeGroupMembers.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_AccountCodeGroupMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_AccountCodeGroupMembers.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_AccountCodeGroupMembers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblContact_MailAddressRow : global::System.Data.DataRow {
            
            private tblContact_MailAddressDataTable tabletblContact_MailAddress;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblContact_MailAddressRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblContact_MailAddress = ((tblContact_MailAddressDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblContact_MailAddress.PkeyColumn]));
                }
                set {
                    this[this.tabletblContact_MailAddress.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RecipientMailAddress {
                get {
                    return ((string)(this[this.tabletblContact_MailAddress.RecipientMailAddressColumn]));
                }
                set {
                    this[this.tabletblContact_MailAddress.RecipientMailAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RecipientFirstName {
                get {
                    return ((string)(this[this.tabletblContact_MailAddress.RecipientFirstNameColumn]));
                }
                set {
                    this[this.tabletblContact_MailAddress.RecipientFirstNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RecipientLastName {
                get {
                    return ((string)(this[this.tabletblContact_MailAddress.RecipientLastNameColumn]));
                }
                set {
                    this[this.tabletblContact_MailAddress.RecipientLastNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKUser {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblContact_MailAddress.FKUserColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKUser\' in table \'tblContact_MailAddress\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblContact_MailAddress.FKUserColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKEmployee {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblContact_MailAddress.FKEmployeeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKEmployee\' in table \'tblContact_MailAddress\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblContact_MailAddress.FKEmployeeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblContact_MailAddress.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblContact_MailAddress.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblContact_MailAddress.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblContact_MailAddress\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblContact_MailAddress.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblContact_MailAddress.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblContact_MailAddress.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblContact_MailAddress.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblContact_MailAddress\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblContact_MailAddress.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblContact_MailAddress.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblContact_MailAddress\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblContact_MailAddress.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblContact_MailAddress.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblContact_MailAddress\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabletblContact_MailAddress.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_User_EmployeeRow tblConfig_Attributes_User_EmployeeRow {
                get {
                    return ((tblConfig_Attributes_User_EmployeeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Attributes_User_Employee_tblContact_MailAddress_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Attributes_User_Employee_tblContact_MailAddress_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKUserNull() {
                return this.IsNull(this.tabletblContact_MailAddress.FKUserColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKUserNull() {
                this[this.tabletblContact_MailAddress.FKUserColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKEmployeeNull() {
                return this.IsNull(this.tabletblContact_MailAddress.FKEmployeeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKEmployeeNull() {
                this[this.tabletblContact_MailAddress.FKEmployeeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblContact_MailAddress.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblContact_MailAddress.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblContact_MailAddress.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblContact_MailAddress.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblContact_MailAddress.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblContact_MailAddress.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblContact_MailAddress.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblContact_MailAddress.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblContact_MailGroupMembersRow[] GettblContact_MailGroupMembersRows() {
                if ((this.Table.ChildRelations["tblContact_MailAddress_tblContact_MailGroupMembers_fk_constraint"] == null)) {
                    return new tblContact_MailGroupMembersRow[0];
                }
                else {
                    return ((tblContact_MailGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblContact_MailAddress_tblContact_MailGroupMembers_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblContact_MailGroupMembersRow : global::System.Data.DataRow {
            
            private tblContact_MailGroupMembersDataTable tabletblContact_MailGroupMembers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblContact_MailGroupMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblContact_MailGroupMembers = ((tblContact_MailGroupMembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKContactMailGroup {
                get {
                    return ((global::System.Guid)(this[this.tabletblContact_MailGroupMembers.FKContactMailGroupColumn]));
                }
                set {
                    this[this.tabletblContact_MailGroupMembers.FKContactMailGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKContactMailAddress {
                get {
                    return ((global::System.Guid)(this[this.tabletblContact_MailGroupMembers.FKContactMailAddressColumn]));
                }
                set {
                    this[this.tabletblContact_MailGroupMembers.FKContactMailAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblContact_MailGroupMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblContact_MailGroupMembers.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblContact_MailGroupMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblContact_MailGroupMembers\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tabletblContact_MailGroupMembers.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblContact_MailGroupMembers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblContact_MailGroupMembers.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblContact_MailGroupMembers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblContact_MailGroupMembers\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabletblContact_MailGroupMembers.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblContact_MailGroupMembers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblContact_MailGroupMembers\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblContact_MailGroupMembers.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblContact_MailGroupMembers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblContact_MailGroupMembers" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblContact_MailGroupMembers.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblContact_MailAddressRow tblContact_MailAddressRow {
                get {
                    return ((tblContact_MailAddressRow)(this.GetParentRow(this.Table.ParentRelations["tblContact_MailAddress_tblContact_MailGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblContact_MailAddress_tblContact_MailGroupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblContact_MailGroupRow tblContact_MailGroupRow {
                get {
                    return ((tblContact_MailGroupRow)(this.GetParentRow(this.Table.ParentRelations["tblContact_MailGroup_tblContact_MailGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblContact_MailGroup_tblContact_MailGroupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblContact_MailGroupMembers.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblContact_MailGroupMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblContact_MailGroupMembers.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblContact_MailGroupMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblContact_MailGroupMembers.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblContact_MailGroupMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblContact_MailGroupMembers.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblContact_MailGroupMembers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblContact_MailGroupRow : global::System.Data.DataRow {
            
            private tblContact_MailGroupDataTable tabletblContact_MailGroup;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblContact_MailGroupRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblContact_MailGroup = ((tblContact_MailGroupDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblContact_MailGroup.PkeyColumn]));
                }
                set {
                    this[this.tabletblContact_MailGroup.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblContact_MailGroup.NameColumn]));
                }
                set {
                    this[this.tabletblContact_MailGroup.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    return ((string)(this[this.tabletblContact_MailGroup.DescriptionColumn]));
                }
                set {
                    this[this.tabletblContact_MailGroup.DescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKUser {
                get {
                    return ((global::System.Guid)(this[this.tabletblContact_MailGroup.FKUserColumn]));
                }
                set {
                    this[this.tabletblContact_MailGroup.FKUserColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblContact_MailGroup.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblContact_MailGroup.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblContact_MailGroup.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblContact_MailGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblContact_MailGroup.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblContact_MailGroup.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblContact_MailGroup.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblContact_MailGroup.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblContact_MailGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblContact_MailGroup.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblContact_MailGroup.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblContact_MailGroup\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblContact_MailGroup.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblContact_MailGroup.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblContact_MailGroup\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblContact_MailGroup.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_User_EmployeeRow tblConfig_Attributes_User_EmployeeRow {
                get {
                    return ((tblConfig_Attributes_User_EmployeeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Attributes_User_Employee_tblContact_MailGroup_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Attributes_User_Employee_tblContact_MailGroup_fk_constraint"]);
                }
            }
        }
    }
}

#pragma warning restore 1591
