namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_IQueueVoiceCallbackQueueRow : global::System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AutoProgrammed {
                get {
                    return ((bool)(this[this.tabletblConfig_IQueueVoiceCallbackQueue.AutoProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueue.AutoProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKMediaServerID {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_IQueueVoiceCallbackQueue.FKMediaServerIDColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueue.FKMediaServerIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueVoiceCallbackQueue.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueue.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueVoiceCallbackQueue.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_IQueueVoiceCallbackQueue\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueue.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueVoiceCallbackQueue.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueue.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueVoiceCallbackQueue.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_IQueueVoiceCallbackQueue\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueue.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueVoiceCallbackQueue.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_IQueueVoiceCallbackQueue" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueue.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueVoiceCallbackQueue.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_IQueueVoiceCallbackQueue" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueue.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_IQueueVoiceCallbackQueue_fk_constrain" +
                                "t"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_IQueueVoiceCallbackQueue_fk_constrain" +
                            "t"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_IQueueVoiceCallbackQueue.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_IQueueVoiceCallbackQueue.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_IQueueVoiceCallbackQueue.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_IQueueVoiceCallbackQueue.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_IQueueVoiceCallbackQueue.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_IQueueVoiceCallbackQueue.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_IQueueVoiceCallbackQueue.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_IQueueVoiceCallbackQueue.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_IQueueWebCallbackQueueGroupMembersRow[] GettblConfig_IQueueWebCallbackQueueGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_IQueueVoiceCallbackQueue_tblConfig_IQueueWebCallbackQueueGroupMemb" +
                        "ers_fk_constraint"] == null)) {
                    return new tblConfig_IQueueWebCallbackQueueGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_IQueueWebCallbackQueueGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_IQueueVoiceCallbackQueue_tblConfig_IQueueWebCallbackQueueGroupMemb" +
                            "ers_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_IQueueVoiceCallbackQueueGroupRow : global::System.Data.DataRow {
            
            private tblConfig_IQueueVoiceCallbackQueueGroupDataTable tabletblConfig_IQueueVoiceCallbackQueueGroup;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_IQueueVoiceCallbackQueueGroupRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_IQueueVoiceCallbackQueueGroup = ((tblConfig_IQueueVoiceCallbackQueueGroupDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_IQueueVoiceCallbackQueueGroup.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueueGroup.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_IQueueVoiceCallbackQueueGroup.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueueGroup.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_IQueueVoiceCallbackQueueGroup.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueueGroup.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueVoiceCallbackQueueGroup.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueueGroup.Last_ModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AutoProgrammer {
                get {
                    return ((bool)(this[this.tabletblConfig_IQueueVoiceCallbackQueueGroup.AutoProgrammerColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueueGroup.AutoProgrammerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueVoiceCallbackQueueGroup.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueueGroup.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueVoiceCallbackQueueGroup.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_IQueueVoiceCallbackQueueGroup" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueueGroup.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueVoiceCallbackQueueGroup.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueueGroup.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueVoiceCallbackQueueGroup.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_IQueueVoiceCallbackQueueGroup" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueueGroup.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueVoiceCallbackQueueGroup.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_IQueueVoiceCallbackQu" +
                                "eueGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueueGroup.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueVoiceCallbackQueueGroup.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_IQueueVoiceCallbackQu" +
                                "eueGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueueGroup.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_IQueueVoiceCallbackQueueGroup.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_IQueueVoiceCallbackQueueGroup.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_IQueueVoiceCallbackQueueGroup.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_IQueueVoiceCallbackQueueGroup.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_IQueueVoiceCallbackQueueGroup.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_IQueueVoiceCallbackQueueGroup.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_IQueueVoiceCallbackQueueGroup.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_IQueueVoiceCallbackQueueGroup.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_IQueueVoiceCallbackQueueGroupMembersRow[] GettblConfig_IQueueVoiceCallbackQueueGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_IQueueVoiceCallbackQueueGroup_tblConfig_IQueueVoiceCallbackQueueGrou" +
                        "pMembers_fk_constraint"] == null)) {
                    return new tblConfig_IQueueVoiceCallbackQueueGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_IQueueVoiceCallbackQueueGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_IQueueVoiceCallbackQueueGroup_tblConfig_IQueueVoiceCallbackQueueGrou" +
                            "pMembers_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_IQueueVoiceCallbackQueueGroupMembersRow : global::System.Data.DataRow {
            
            private tblConfig_IQueueVoiceCallbackQueueGroupMembersDataTable tabletblConfig_IQueueVoiceCallbackQueueGroupMembers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_IQueueVoiceCallbackQueueGroupMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers = ((tblConfig_IQueueVoiceCallbackQueueGroupMembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKIQueueVoiceCallbackQueue {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers.FKIQueueVoiceCallbackQueueColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers.FKIQueueVoiceCallbackQueueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKIQueueVoiceCallbackQueueGroup {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers.FKIQueueVoiceCallbackQueueGroupColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers.FKIQueueVoiceCallbackQueueGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_IQueueVoiceCallbackQueueGroup" +
                                "Members\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_IQueueVoiceCallbackQueueGroup" +
                                "Members\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_IQueueVoiceCallbackQu" +
                                "eueGroupMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_IQueueVoiceCallbackQu" +
                                "eueGroupMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_IQueueVoiceCallbackQueueGroupRow tblConfig_IQueueVoiceCallbackQueueGroupRow {
                get {
                    return ((tblConfig_IQueueVoiceCallbackQueueGroupRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_IQueueVoiceCallbackQueueGroup_tblConfig_IQueueVoiceCallbackQu" +
                                "eueGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_IQueueVoiceCallbackQueueGroup_tblConfig_IQueueVoiceCallbackQu" +
                            "eueGroupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_IQueueWebCallbackQueueRow tblConfig_IQueueWebCallbackQueueRow {
                get {
                    return ((tblConfig_IQueueWebCallbackQueueRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_IQueueWebCallbackQueue_tblConfig_IQueueVoiceCallbackQueueGr" +
                                "oupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_IQueueWebCallbackQueue_tblConfig_IQueueVoiceCallbackQueueGr" +
                            "oupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_IQueueWebCallbackQueueRow : global::System.Data.DataRow {
            
            private tblConfig_IQueueWebCallbackQueueDataTable tabletblConfig_IQueueWebCallbackQueue;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_IQueueWebCallbackQueueRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_IQueueWebCallbackQueue = ((tblConfig_IQueueWebCallbackQueueDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_IQueueWebCallbackQueue.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueue.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_IQueueWebCallbackQueue.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueue.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_IQueueWebCallbackQueue.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueue.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AutoProgrammed {
                get {
                    return ((bool)(this[this.tabletblConfig_IQueueWebCallbackQueue.AutoProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueue.AutoProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKMediaServerID {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_IQueueWebCallbackQueue.FKMediaServerIDColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueue.FKMediaServerIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueWebCallbackQueue.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueue.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueWebCallbackQueue.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_IQueueWebCallbackQueue\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueue.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueWebCallbackQueue.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueue.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueWebCallbackQueue.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_IQueueWebCallbackQueue\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueue.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueWebCallbackQueue.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_IQueueWebCallbackQue" +
                                "ue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueue.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueWebCallbackQueue.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_IQueueWebCallbackQue" +
                                "ue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueue.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_IQueueWebCallbackQueue_fk_constrain" +
                                "t"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_IQueueWebCallbackQueue_fk_constrain" +
                            "t"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_IQueueWebCallbackQueue.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_IQueueWebCallbackQueue.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_IQueueWebCallbackQueue.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_IQueueWebCallbackQueue.ModifiedByColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591
