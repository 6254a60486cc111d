namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        public partial class tblConfig_IQueueWebCallbackQueueRow : global::System.Data.DataRow {
                   
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_IQueueWebCallbackQueue.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_IQueueWebCallbackQueue.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_IQueueWebCallbackQueue.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_IQueueWebCallbackQueue.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_IQueueVoiceCallbackQueueGroupMembersRow[] GettblConfig_IQueueVoiceCallbackQueueGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_IQueueWebCallbackQueue_tblConfig_IQueueVoiceCallbackQueueGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_IQueueVoiceCallbackQueueGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_IQueueVoiceCallbackQueueGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_IQueueWebCallbackQueue_tblConfig_IQueueVoiceCallbackQueueGroupMembers_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_IQueueWebCallbackQueueGroupRow : global::System.Data.DataRow {
            private tblConfig_IQueueWebCallbackQueueGroupDataTable tabletblConfig_IQueueWebCallbackQueueGroup;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_IQueueWebCallbackQueueGroupRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_IQueueWebCallbackQueueGroup = ((tblConfig_IQueueWebCallbackQueueGroupDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_IQueueWebCallbackQueueGroup.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueueGroup.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_IQueueWebCallbackQueueGroup.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueueGroup.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_IQueueWebCallbackQueueGroup.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueueGroup.NameColumn] = value;
                }
            }
            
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
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_IQueueWebCallbackQueueGroup\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_IQueueWebCallbackQueueGroup\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_IQueueWebCallbackQueueGroup\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_IQueueWebCallbackQueueGroup\' is DBNull.", e);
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
                if ((this.Table.ChildRelations["tblConfig_IQueueWebCallbackQueueGroup_tblConfig_IQueueWebCallbackQueueGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_IQueueWebCallbackQueueGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_IQueueWebCallbackQueueGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_IQueueWebCallbackQueueGroup_tblConfig_IQueueWebCallbackQueueGroupMembers_fk_constraint"])));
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
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_IQueueWebCallbackQueueGroupMembers" +
                                "\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_IQueueWebCallbackQueueGroupMemb" +
                                "ers\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_IQueueWebCallbackQueue" +
                                "GroupMembers\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_IQueueWebCallbackQueue" +
                                "GroupMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueWebCallbackQueueGroupMembers.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_IQueueVoiceCallbackQueueRow tblConfig_IQueueVoiceCallbackQueueRow {
                get {
                    return ((tblConfig_IQueueVoiceCallbackQueueRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_IQueueVoiceCallbackQueue_tblConfig_IQueueWebCallbackQueueGroupMemb" +
                                "ers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_IQueueVoiceCallbackQueue_tblConfig_IQueueWebCallbackQueueGroupMemb" +
                            "ers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_IQueueWebCallbackQueueGroupRow tblConfig_IQueueWebCallbackQueueGroupRow {
                get {
                    return ((tblConfig_IQueueWebCallbackQueueGroupRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_IQueueWebCallbackQueueGroup_tblConfig_IQueueWebCallbackQueueGrou" +
                                "pMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_IQueueWebCallbackQueueGroup_tblConfig_IQueueWebCallbackQueueGrou" +
                            "pMembers_fk_constraint"]);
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

            public System.Guid FKSite {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_MakeBusyReasonCode.FKSiteColumn]));
                }
                set {
                    this[this.tabletblConfig_MakeBusyReasonCode.FKSiteColumn] = value;
                }
            }

            public bool IsFKSiteNull() {
                return this.IsNull(this.tabletblConfig_MakeBusyReasonCode.FKSiteColumn);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_MakeBusyReasonCode\' is DBNull" +
                                ".", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_MakeBusyReasonCode\' is DB" +
                                "Null.", e);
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
            public tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow[] GettblEnterpriseConfig_Node_Attributes_OCSFrontEndRows() {
                if ((this.Table.ChildRelations["tblConfig_MakeBusyReasonCode_tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_MakeBusyReasonCode_tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_fk_constraint"])));
                }
            }
        }
    }
}
