namespace jaltaRen.Application.Data.Configuration {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_IQueueWebCallbackQueueGroupRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AutoProgrammed {
                get {
                    return ((bool)(this[this.tabletblConfig_IQueueWebCallbackQueueGroup.AutoProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueueGroup.AutoProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueWebCallbackQueueGroup.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueueGroup.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueWebCallbackQueueGroup.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_IQueueWebCallbackQueueGroup\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueueGroup.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueWebCallbackQueueGroup.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueueGroup.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueWebCallbackQueueGroup.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_IQueueWebCallbackQueueGroup\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueueGroup.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueWebCallbackQueueGroup.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_IQueueWebCallbackQueueGro" +
                                "up\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueueGroup.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueWebCallbackQueueGroup.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_IQueueWebCallbackQueueG" +
                                "roup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueueGroup.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_IQueueWebCallbackQueueGroup.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_IQueueWebCallbackQueueGroup.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_IQueueWebCallbackQueueGroup.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_IQueueWebCallbackQueueGroup.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_IQueueWebCallbackQueueGroup.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_IQueueWebCallbackQueueGroup.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_IQueueWebCallbackQueueGroup.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_IQueueWebCallbackQueueGroup.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_IQueueWebCallbackQueueGroupMembersRow[] GettblConfig_IQueueWebCallbackQueueGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_IQueueWebCallbackQueueGroup_tblConfig_IQueueWebCallbackQueueGrou" +
                        "pMembers_fk_constraint"] == null)) {
                    return new tblConfig_IQueueWebCallbackQueueGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_IQueueWebCallbackQueueGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_IQueueWebCallbackQueueGroup_tblConfig_IQueueWebCallbackQueueG" +
                                "roupMembers_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_IQueueWebCallbackQueueGroupMembersRow : global::System.Data.DataRow {
            
            private tblConfig_IQueueWebCallbackQueueGroupMembersDataTable tabletblConfig_IQueueWebCallbackQueueGroupMembers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_IQueueWebCallbackQueueGroupMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_IQueueWebCallbackQueueGroupMembers = ((tblConfig_IQueueWebCallbackQueueGroupMembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKIQueueWebCallbackQueue {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_IQueueWebCallbackQueueGroupMembers.FKIQueueWebCallbackQueueColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueueGroupMembers.FKIQueueWebCallbackQueueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKIQueueWebCallbackQueueGroup {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_IQueueWebCallbackQueueGroupMembers.FKIQueueWebCallbackQueueGroupColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueueGroupMembers.FKIQueueWebCallbackQueueGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueWebCallbackQueueGroupMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueueGroupMembers.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueWebCallbackQueueGroupMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_IQueueWebCallbackQueueGroupMemb" +
                                "ers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueueGroupMembers.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueWebCallbackQueueGroupMembers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueueGroupMembers.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueWebCallbackQueueGroupMembers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_IQueueWebCallbackQueueGroupMe" +
                                "mbers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueueGroupMembers.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueWebCallbackQueueGroupMembers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_IQueueWebCallbackQue" +
                                "ueGroupMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueueGroupMembers.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueWebCallbackQueueGroupMembers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_IQueueWebCallbackQu" +
                                "eueGroupMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueueGroupMembers.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_IQueueWebCallbackQueueGroupRow tblConfig_IQueueWebCallbackQueueGroupRow {
                get {
                    return ((tblConfig_IQueueWebCallbackQueueGroupRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_IQueueWebCallbackQueueGroup_tblConfig_IQueueWebCallbackQueueGrou" +
                                "pMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_IQueueWebCallbackQueueGroup_tblConfig_IQueueWebCallbackQueueGroupMembe" +
                            "rs_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_IQueueVoiceCallbackQueueRow tblConfig_IQueueVoiceCallbackQueueRow {
                get {
                    return ((tblConfig_IQueueVoiceCallbackQueueRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_IQueueVoiceCallbackQueue_tblConfig_IQueueWebCallbackQueueGroupMe" +
                                "mbers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_IQueueVoiceCallbackQueue_tblConfig_IQueueWebCallbackQueueGroupMembers" +
                            "_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_IQueueWebCallbackQueueGroupMembers.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_IQueueWebCallbackQueueGroupMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_IQueueWebCallbackQueueGroupMembers.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_IQueueWebCallbackQueueGroupMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_IQueueWebCallbackQueueGroupMembers.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_IQueueWebCallbackQueueGroupMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_IQueueWebCallbackQueueGroupMembers.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_IQueueWebCallbackQueueGroupMembers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_MakeBusyReasonCodeRow : global::System.Data.DataRow {
            
            private tblConfig_MakeBusyReasonCodeDataTable tabletblConfig_MakeBusyReasonCode;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_MakeBusyReasonCodeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_MakeBusyReasonCode = ((tblConfig_MakeBusyReasonCodeDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_MakeBusyReasonCode.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_MakeBusyReasonCode.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_MakeBusyReasonCode.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_MakeBusyReasonCode.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_MakeBusyReasonCode.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_MakeBusyReasonCode.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Auto_Programmed {
                get {
                    return ((bool)(this[this.tabletblConfig_MakeBusyReasonCode.Auto_ProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_MakeBusyReasonCode.Auto_ProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_MakeBusyReasonCode.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_MakeBusyReasonCode.Last_ModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_MakeBusyReasonCode.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_MakeBusyReasonCode.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_MakeBusyReasonCode.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_MakeBusyReasonCode\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_MakeBusyReasonCode.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_MakeBusyReasonCode.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_MakeBusyReasonCode.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_MakeBusyReasonCode.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_MakeBusyReasonCode\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_MakeBusyReasonCode.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_MakeBusyReasonCode.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_MakeBusyReasonCode" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_MakeBusyReasonCode.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_MakeBusyReasonCode.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_MakeBusyReasonCode" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_MakeBusyReasonCode.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSite {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_MakeBusyReasonCode.FKSiteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSite\' in table \'tblConfig_MakeBusyReasonCode\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_MakeBusyReasonCode.FKSiteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    return ((tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_MakeBusyReasonCode_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_MakeBusyReasonCode_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_MakeBusyReasonCode.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_MakeBusyReasonCode.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_MakeBusyReasonCode.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_MakeBusyReasonCode.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_MakeBusyReasonCode.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_MakeBusyReasonCode.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_MakeBusyReasonCode.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_MakeBusyReasonCode.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSiteNull() {
                return this.IsNull(this.tabletblConfig_MakeBusyReasonCode.FKSiteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSiteNull() {
                this[this.tabletblConfig_MakeBusyReasonCode.FKSiteColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_QueueRow : global::System.Data.DataRow {
            
            private tblConfig_QueueDataTable tabletblConfig_Queue;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_QueueRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Queue = ((tblConfig_QueueDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Queue.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_Queue.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_Queue.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Queue.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.Last_ModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Short_Abd {
                get {
                    return ((int)(this[this.tabletblConfig_Queue.Short_AbdColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.Short_AbdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Short_Talk {
                get {
                    return ((int)(this[this.tabletblConfig_Queue.Short_TalkColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.Short_TalkColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Service_Level {
                get {
                    return ((int)(this[this.tabletblConfig_Queue.Service_LevelColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.Service_LevelColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Dialable {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Queue.DialableColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Dialable\' in table \'tblConfig_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Queue.DialableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Auto_Programmed {
                get {
                    return ((bool)(this[this.tabletblConfig_Queue.Auto_ProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.Auto_ProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short ServiceLevelGoalPercentage {
                get {
                    return ((short)(this[this.tabletblConfig_Queue.ServiceLevelGoalPercentageColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.ServiceLevelGoalPercentageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNode {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Queue.FKNodeColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.FKNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKBusinessHourProfileForRealTimeAndReporting {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Queue.FKBusinessHourProfileForRealTimeAndReportingColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKBusinessHourProfileForRealTimeAndReporting\' in table \'tblC" +
                                "onfig_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Queue.FKBusinessHourProfileForRealTimeAndReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool GenerateRealTimeStatsDuringBusHoursOnly {
                get {
                    return ((bool)(this[this.tabletblConfig_Queue.GenerateRealTimeStatsDuringBusHoursOnlyColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.GenerateRealTimeStatsDuringBusHoursOnlyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Priority {
                get {
                    return ((int)(this[this.tabletblConfig_Queue.PriorityColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.PriorityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Interflow {
                get {
                    return ((bool)(this[this.tabletblConfig_Queue.InterflowColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.InterflowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int InterflowTimeSeconds {
                get {
                    return ((int)(this[this.tabletblConfig_Queue.InterflowTimeSecondsColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.InterflowTimeSecondsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string InterflowDirectoryNumber {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Queue.InterflowDirectoryNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InterflowDirectoryNumber\' in table \'tblConfig_Queue\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Queue.InterflowDirectoryNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AllowOverflowToInterflowBeforeTimeOut {
                get {
                    return ((bool)(this[this.tabletblConfig_Queue.AllowOverflowToInterflowBeforeTimeOutColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.AllowOverflowToInterflowBeforeTimeOutColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UnavailableAnswerPointDirectoryNumber {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Queue.UnavailableAnswerPointDirectoryNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UnavailableAnswerPointDirectoryNumber\' in table \'tblConfi" +
                                "g_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Queue.UnavailableAnswerPointDirectoryNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool RealTimeEventsEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_Queue.RealTimeEventsEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.RealTimeEventsEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ExistsOnPBX {
                get {
                    return ((bool)(this[this.tabletblConfig_Queue.ExistsOnPBXColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.ExistsOnPBXColumn] = value;
                }
            }
        }
    }
}
