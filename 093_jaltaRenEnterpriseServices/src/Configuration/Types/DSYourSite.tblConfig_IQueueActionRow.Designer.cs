#pragma warning disable 1591

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {

        public  partial class tblConfig_ExtensionGroupMembersRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_ExtensionGroupMembers.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_ExtensionGroupMembers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public  partial class tblConfig_IQueueActionRow : global::System.Data.DataRow {

            private tblConfig_IQueueActionDataTable tabletblConfig_IQueueAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_IQueueActionRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_IQueueAction = ((tblConfig_IQueueActionDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_IQueueAction.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueAction.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_IQueueAction.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueAction.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_IQueueAction.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueAction.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AutoProgrammed {
                get {
                    return ((bool)(this[this.tabletblConfig_IQueueAction.AutoProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueAction.AutoProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKMediaServerID {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_IQueueAction.FKMediaServerIDColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueAction.FKMediaServerIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueAction.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueAction.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueAction.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_IQueueAction\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueAction.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueAction.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueAction.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueAction.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_IQueueAction\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueAction.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueAction.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_IQueueAction\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueAction.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueAction.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_IQueueAction\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueAction.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_IQueueAction_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_IQueueAction_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_IQueueAction.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_IQueueAction.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_IQueueAction.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_IQueueAction.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_IQueueAction.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_IQueueAction.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_IQueueAction.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_IQueueAction.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public  partial class tblConfig_IQueueActionGroupRow : global::System.Data.DataRow {

            private tblConfig_IQueueActionGroupDataTable tabletblConfig_IQueueActionGroup;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_IQueueActionGroupRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_IQueueActionGroup = ((tblConfig_IQueueActionGroupDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_IQueueActionGroup.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroup.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_IQueueActionGroup.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroup.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_IQueueActionGroup.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroup.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AutoProgrammed {
                get {
                    return ((bool)(this[this.tabletblConfig_IQueueActionGroup.AutoProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroup.AutoProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueActionGroup.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroup.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueActionGroup.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_IQueueActionGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroup.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueActionGroup.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroup.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueActionGroup.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_IQueueActionGroup\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroup.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueActionGroup.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_IQueueActionGroup\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroup.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueActionGroup.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_IQueueActionGroup\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroup.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_IQueueActionGroup.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_IQueueActionGroup.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_IQueueActionGroup.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_IQueueActionGroup.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_IQueueActionGroup.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_IQueueActionGroup.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_IQueueActionGroup.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_IQueueActionGroup.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_IQueueActionGroupMembersRow[] GettblConfig_IQueueActionGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_IQueueActionGroup_tblConfig_IQueueActionGroupMembers_f" +
                        "k_constraint"] == null)) {
                    return new tblConfig_IQueueActionGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_IQueueActionGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_IQueueActionGroup_tblConfig_IQueueActionGroupMembers_f" +
                                "k_constraint"])));
                }
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public  partial class tblConfig_IQueueActionGroupMembersRow : global::System.Data.DataRow {

            private tblConfig_IQueueActionGroupMembersDataTable tabletblConfig_IQueueActionGroupMembers;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_IQueueActionGroupMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_IQueueActionGroupMembers = ((tblConfig_IQueueActionGroupMembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKIQueueVoiceMenu {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_IQueueActionGroupMembers.FKIQueueVoiceMenuColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroupMembers.FKIQueueVoiceMenuColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKIQueueVoiceMenuGroup {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_IQueueActionGroupMembers.FKIQueueVoiceMenuGroupColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroupMembers.FKIQueueVoiceMenuGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueActionGroupMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroupMembers.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueActionGroupMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_IQueueActionGroupMembers\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroupMembers.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueActionGroupMembers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroupMembers.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueActionGroupMembers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_IQueueActionGroupMembers\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroupMembers.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueActionGroupMembers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_IQueueActionGroupMe" +
                                "mbers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroupMembers.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueActionGroupMembers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_IQueueActionGroup" +
                                "Members\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueActionGroupMembers.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_IQueueActionGroupRow tblConfig_IQueueActionGroupRow {
                get {
                    return ((tblConfig_IQueueActionGroupRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_IQueueActionGroup_tblConfig_IQueueActionGroupMembers_fk_c" +
                                "onstraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_IQueueActionGroup_tblConfig_IQueueActionGroupMembers_fk_c" +
                            "onstraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_IQueueActionGroupMembers.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_IQueueActionGroupMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_IQueueActionGroupMembers.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_IQueueActionGroupMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_IQueueActionGroupMembers.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_IQueueActionGroupMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_IQueueActionGroupMembers.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_IQueueActionGroupMembers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public  partial class tblConfig_IQueueExitReasonRow : global::System.Data.DataRow {

            private tblConfig_IQueueExitReasonDataTable tabletblConfig_IQueueExitReason;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_IQueueExitReasonRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_IQueueExitReason = ((tblConfig_IQueueExitReasonDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_IQueueExitReason.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueExitReason.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_IQueueExitReason.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueExitReason.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_IQueueExitReason.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueExitReason.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AutoProgrammed {
                get {
                    return ((bool)(this[this.tabletblConfig_IQueueExitReason.AutoProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueExitReason.AutoProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueExitReason.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueExitReason.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueExitReason.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_IQueueExitReason\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueExitReason.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_IQueueExitReason.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueExitReason.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_IQueueExitReason.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_IQueueExitReason\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueExitReason.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueExitReason.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_IQueueExitReason\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueExitReason.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueExitReason.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_IQueueExitReason" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueExitReason.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNode {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_IQueueExitReason.FKNodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKNode\' in table \'tblConfig_IQueueExitReason\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tabletblConfig_IQueueExitReason.FKNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_IQueueExitReason_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_IQueueExitReason_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_IQueueExitReason.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_IQueueExitReason.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_IQueueExitReason.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_IQueueExitReason.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_IQueueExitReason.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_IQueueExitReason.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_IQueueExitReason.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_IQueueExitReason.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKNodeNull() {
                return this.IsNull(this.tabletblConfig_IQueueExitReason.FKNodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKNodeNull() {
                this[this.tabletblConfig_IQueueExitReason.FKNodeColumn] = global::System.Convert.DBNull;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public  partial class tblConfig_IQueueVoiceCallbackQueueRow : global::System.Data.DataRow {

            private tblConfig_IQueueVoiceCallbackQueueDataTable tabletblConfig_IQueueVoiceCallbackQueue;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_IQueueVoiceCallbackQueueRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_IQueueVoiceCallbackQueue = ((tblConfig_IQueueVoiceCallbackQueueDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_IQueueVoiceCallbackQueue.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueue.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_IQueueVoiceCallbackQueue.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueue.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_IQueueVoiceCallbackQueue.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_IQueueVoiceCallbackQueue.NameColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
