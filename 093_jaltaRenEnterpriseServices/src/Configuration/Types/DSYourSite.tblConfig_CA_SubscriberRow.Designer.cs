namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        
        public partial class tblConfig_TrunkGroupMembersRow : global::System.Data.DataRow {
            
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_TrunkRow tblConfig_TrunkRow {
                get {
                    return ((tblConfig_TrunkRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Trunk_tblConfig_TrunkGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Trunk_tblConfig_TrunkGroupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_TrunkGroupRow tblConfig_TrunkGroupRow {
                get {
                    return ((tblConfig_TrunkGroupRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_TrunkGroup_tblConfig_TrunkGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_TrunkGroup_tblConfig_TrunkGroupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_TrunkGroupMembers.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_TrunkGroupMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_TrunkGroupMembers.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_TrunkGroupMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_TrunkGroupMembers.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_TrunkGroupMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_TrunkGroupMembers.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_TrunkGroupMembers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_CA_SubscriberRow : global::System.Data.DataRow {
            
            private tblConfig_CA_SubscriberDataTable tabletblConfig_CA_Subscriber;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CA_SubscriberRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_CA_Subscriber = ((tblConfig_CA_SubscriberDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_Subscriber.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_Subscriber.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_CA_Subscriber.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_Subscriber.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_CA_Subscriber.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_Subscriber.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_Subscriber.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_Subscriber.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_Subscriber.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_CA_Subscriber\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_Subscriber.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_Subscriber.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_Subscriber.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_Subscriber.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_CA_Subscriber\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_Subscriber.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSubscriberPlan {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_Subscriber.FKSubscriberPlanColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSubscriberPlan\' in table \'tblConfig_CA_Subscriber\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_Subscriber.FKSubscriberPlanColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_Subscriber.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_CA_Subscriber\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_Subscriber.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_Subscriber.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_CA_Subscriber\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_Subscriber.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_SubscriberPlanRow tblConfig_CA_SubscriberPlanRow {
                get {
                    return ((tblConfig_CA_SubscriberPlanRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_CA_SubscriberPlan_tblConfig_CA_Subscriber_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_CA_SubscriberPlan_tblConfig_CA_Subscriber_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_CA_Subscriber.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_CA_Subscriber.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_CA_Subscriber.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_CA_Subscriber.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSubscriberPlanNull() {
                return this.IsNull(this.tabletblConfig_CA_Subscriber.FKSubscriberPlanColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSubscriberPlanNull() {
                this[this.tabletblConfig_CA_Subscriber.FKSubscriberPlanColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_Subscriber.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_CA_Subscriber.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_Subscriber.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_CA_Subscriber.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_SubscriberAccountCodeMembersRow[] GettblConfig_CA_SubscriberAccountCodeMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_CA_Subscriber_tblConfig_CA_SubscriberAccountCodeMembers_fk_constraint"] == null)) {
                    return new tblConfig_CA_SubscriberAccountCodeMembersRow[0];
                }
                else {
                    return ((tblConfig_CA_SubscriberAccountCodeMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_CA_Subscriber_tblConfig_CA_SubscriberAccountCodeMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_SubscriberExtensionMembersRow[] GettblConfig_CA_SubscriberExtensionMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_CA_Subscriber_tblConfig_CA_SubscriberExtensionMembers_fk_constraint"] == null)) {
                    return new tblConfig_CA_SubscriberExtensionMembersRow[0];
                }
                else {
                    return ((tblConfig_CA_SubscriberExtensionMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_CA_Subscriber_tblConfig_CA_SubscriberExtensionMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_SubscriberGroup_MembersRow[] GettblConfig_CA_SubscriberGroup_MembersRows() {
                if ((this.Table.ChildRelations["tblConfig_CA_Subscriber_tblConfig_CA_SubscriberGroup_Members_fk_constraint"] == null)) {
                    return new tblConfig_CA_SubscriberGroup_MembersRow[0];
                }
                else {
                    return ((tblConfig_CA_SubscriberGroup_MembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_CA_Subscriber_tblConfig_CA_SubscriberGroup_Members_fk_constraint"])));
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_CA_SubscriberAccountCodeMembersRow : global::System.Data.DataRow {
            
            private tblConfig_CA_SubscriberAccountCodeMembersDataTable tabletblConfig_CA_SubscriberAccountCodeMembers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CA_SubscriberAccountCodeMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_CA_SubscriberAccountCodeMembers = ((tblConfig_CA_SubscriberAccountCodeMembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSubscriber {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberAccountCodeMembers.FKSubscriberColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberAccountCodeMembers.FKSubscriberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKAccountCode {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberAccountCodeMembers.FKAccountCodeColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberAccountCodeMembers.FKAccountCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_SubscriberAccountCodeMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberAccountCodeMembers.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_SubscriberAccountCodeMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_CA_SubscriberAccountCodeMembers\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberAccountCodeMembers.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_SubscriberAccountCodeMembers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberAccountCodeMembers.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_SubscriberAccountCodeMembers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_CA_SubscriberAccountCodeMembers" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberAccountCodeMembers.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberAccountCodeMembers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_CA_SubscriberAccountCo" +
                                "deMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberAccountCodeMembers.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberAccountCodeMembers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_CA_SubscriberAccount" +
                                "CodeMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberAccountCodeMembers.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AccountCodeRow tblConfig_AccountCodeRow {
                get {
                    return ((tblConfig_AccountCodeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_AccountCode_tblConfig_CA_SubscriberAccountCodeMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_AccountCode_tblConfig_CA_SubscriberAccountCodeMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_SubscriberRow tblConfig_CA_SubscriberRow {
                get {
                    return ((tblConfig_CA_SubscriberRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_CA_Subscriber_tblConfig_CA_SubscriberAccountCodeMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_CA_Subscriber_tblConfig_CA_SubscriberAccountCodeMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberAccountCodeMembers.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_CA_SubscriberAccountCodeMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberAccountCodeMembers.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_CA_SubscriberAccountCodeMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberAccountCodeMembers.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_CA_SubscriberAccountCodeMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberAccountCodeMembers.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_CA_SubscriberAccountCodeMembers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_CA_SubscriberExtensionMembersRow : global::System.Data.DataRow {
            
            private tblConfig_CA_SubscriberExtensionMembersDataTable tabletblConfig_CA_SubscriberExtensionMembers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CA_SubscriberExtensionMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_CA_SubscriberExtensionMembers = ((tblConfig_CA_SubscriberExtensionMembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSubscriber {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberExtensionMembers.FKSubscriberColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberExtensionMembers.FKSubscriberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKExtension {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberExtensionMembers.FKExtensionColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberExtensionMembers.FKExtensionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_SubscriberExtensionMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberExtensionMembers.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_SubscriberExtensionMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_CA_SubscriberExtensionMembers" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberExtensionMembers.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_SubscriberExtensionMembers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberExtensionMembers.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_SubscriberExtensionMembers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_CA_SubscriberExtensionMembers" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberExtensionMembers.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberExtensionMembers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_CA_SubscriberExtens" +
                                "ionMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberExtensionMembers.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberExtensionMembers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_CA_SubscriberExtens" +
                                "ionMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberExtensionMembers.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionRow tblConfig_ExtensionRow {
                get {
                    return ((tblConfig_ExtensionRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Extension_tblConfig_CA_SubscriberExtensionMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Extension_tblConfig_CA_SubscriberExtensionMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_SubscriberRow tblConfig_CA_SubscriberRow {
                get {
                    return ((tblConfig_CA_SubscriberRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_CA_Subscriber_tblConfig_CA_SubscriberExtensionMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_CA_Subscriber_tblConfig_CA_SubscriberExtensionMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberExtensionMembers.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_CA_SubscriberExtensionMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberExtensionMembers.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_CA_SubscriberExtensionMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberExtensionMembers.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_CA_SubscriberExtensionMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberExtensionMembers.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_CA_SubscriberExtensionMembers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_CA_SubscriberGroupRow : global::System.Data.DataRow {
            
            private tblConfig_CA_SubscriberGroupDataTable tabletblConfig_CA_SubscriberGroup;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CA_SubscriberGroupRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_CA_SubscriberGroup = ((tblConfig_CA_SubscriberGroupDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberGroup.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberGroup.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_CA_SubscriberGroup.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberGroup.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_CA_SubscriberGroup.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberGroup.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_SubscriberGroup.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberGroup.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_SubscriberGroup.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_CA_SubscriberGroup\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberGroup.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_SubscriberGroup.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberGroup.ModifiedOnColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
