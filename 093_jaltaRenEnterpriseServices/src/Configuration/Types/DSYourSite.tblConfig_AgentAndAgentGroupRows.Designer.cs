#pragma warning disable 1591

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_AgentRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnabledForMitai {
                get {
                    return ((bool)(this[this.tabletblConfig_Agent.IsEnabledForMitaiColumn]));
                }
                set {
                    this[this.tabletblConfig_Agent.IsEnabledForMitaiColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHotDesking {
                get {
                    return ((bool)(this[this.tabletblConfig_Agent.IsHotDeskingColumn]));
                }
                set {
                    this[this.tabletblConfig_Agent.IsHotDeskingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKCOS {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Agent.FKCOSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKCOS\' in table \'tblConfig_Agent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Agent.FKCOSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKCOR {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Agent.FKCORColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKCOR\' in table \'tblConfig_Agent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Agent.FKCORColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Agent.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Agent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Agent.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Agent.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Agent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Agent.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExternalHotDeskUserEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_Agent.IsExternalHotDeskUserEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_Agent.IsExternalHotDeskUserEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HotDeskUserExternalDialingPrefix {
                get {
                    return ((string)(this[this.tabletblConfig_Agent.HotDeskUserExternalDialingPrefixColumn]));
                }
                set {
                    this[this.tabletblConfig_Agent.HotDeskUserExternalDialingPrefixColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HotDeskUserExternalNumber {
                get {
                    return ((string)(this[this.tabletblConfig_Agent.HotDeskUserExternalNumberColumn]));
                }
                set {
                    this[this.tabletblConfig_Agent.HotDeskUserExternalNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CORRow tblConfig_CORRow {
                get {
                    return ((tblConfig_CORRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_COR_tblConfig_Agent_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_COR_tblConfig_Agent_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_COSRow tblConfig_COSRow {
                get {
                    return ((tblConfig_COSRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_COS_tblConfig_Agent_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_COS_tblConfig_Agent_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentRow tblConfig_AgentRowParent {
                get {
                    return ((tblConfig_AgentRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Agent_tblConfig_Agent_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Agent_tblConfig_Agent_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeRow tblConfig_EmployeeRow {
                get {
                    return ((tblConfig_EmployeeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Employee_tblConfig_Agent_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Employee_tblConfig_Agent_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    return ((tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKMasterAgentNull() {
                return this.IsNull(this.tabletblConfig_Agent.FKMasterAgentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKMasterAgentNull() {
                this[this.tabletblConfig_Agent.FKMasterAgentColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKEmployeeNull() {
                return this.IsNull(this.tabletblConfig_Agent.FKEmployeeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKEmployeeNull() {
                this[this.tabletblConfig_Agent.FKEmployeeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSiteNull() {
                return this.IsNull(this.tabletblConfig_Agent.FKSiteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSiteNull() {
                this[this.tabletblConfig_Agent.FKSiteColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKFailOverNull() {
                return this.IsNull(this.tabletblConfig_Agent.FKFailOverColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKFailOverNull() {
                this[this.tabletblConfig_Agent.FKFailOverColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastModifiedIdentityNull() {
                return this.IsNull(this.tabletblConfig_Agent.LastModifiedIdentityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastModifiedIdentityNull() {
                this[this.tabletblConfig_Agent.LastModifiedIdentityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Agent.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Agent.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Agent.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Agent.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKCOSNull() {
                return this.IsNull(this.tabletblConfig_Agent.FKCOSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKCOSNull() {
                this[this.tabletblConfig_Agent.FKCOSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKCORNull() {
                return this.IsNull(this.tabletblConfig_Agent.FKCORColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKCORNull() {
                this[this.tabletblConfig_Agent.FKCORColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Agent.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Agent.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Agent.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Agent.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentRow[] GettblConfig_AgentRows() {
                if ((this.Table.ChildRelations["tblConfig_Agent_tblConfig_Agent_fk_constraint"] == null)) {
                    return new tblConfig_AgentRow[0];
                }
                return ((tblConfig_AgentRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Agent_tblConfig_Agent_fk_constraint"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupMembersRow[] GettblConfig_AgentGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_AgentGroupMembersRow[0];
                }
                return ((tblConfig_AgentGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint"])));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_AgentGroupRow : global::System.Data.DataRow {
            
            private tblConfig_AgentGroupDataTable tabletblConfig_AgentGroup;

            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return this.tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint;
                }
                set {
                    this.tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_AgentGroupRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_AgentGroup = ((tblConfig_AgentGroupDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_AgentGroup.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.PkeyColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_AgentGroup.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Dialable {
                get {
                    return ((string)(this[this.tabletblConfig_AgentGroup.DialableColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.DialableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_AgentGroup.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.Last_ModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_AgentGroup.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Auto_Programmed {
                get {
                    return ((bool)(this[this.tabletblConfig_AgentGroup.Auto_ProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.Auto_ProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKNode {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_AgentGroup.FKNodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKNode\' in table \'tblConfig_AgentGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AgentGroup.FKNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKFailOver {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_AgentGroup.FKFailOverColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKFailOver\' in table \'tblConfig_AgentGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AgentGroup.FKFailOverColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool RealTimeEventsEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_AgentGroup.RealTimeEventsEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.RealTimeEventsEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn {
                get {
                    return ((bool)(this[this.tabletblConfig_AgentGroup.QueueCallersToGroupWhenNoLocalAgentsAreLoggedInColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.QueueCallersToGroupWhenNoLocalAgentsAreLoggedInColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ExistsOnPBX {
                get {
                    return ((bool)(this[this.tabletblConfig_AgentGroup.ExistsOnPBXColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.ExistsOnPBXColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LastModifiedIdentity {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_AgentGroup.LastModifiedIdentityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastModifiedIdentity\' in table \'tblConfig_AgentGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AgentGroup.LastModifiedIdentityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool GroupUsesSkills {
                get {
                    return ((bool)(this[this.tabletblConfig_AgentGroup.GroupUsesSkillsColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.GroupUsesSkillsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool isActive {
                get {
                    return ((bool)(this[this.tabletblConfig_AgentGroup.isActiveColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.isActiveColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRealTime {
                get {
                    return ((bool)(this[this.tabletblConfig_AgentGroup.IsRealTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.IsRealTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_AgentGroup.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_AgentGroup.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_AgentGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AgentGroup.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_AgentGroup.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_AgentGroup.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_AgentGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AgentGroup.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_AgentGroup.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_AgentGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AgentGroup.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_AgentGroup.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_AgentGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AgentGroup.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKNodeNull() {
                return this.IsNull(this.tabletblConfig_AgentGroup.FKNodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKNodeNull() {
                this[this.tabletblConfig_AgentGroup.FKNodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKFailOverNull() {
                return this.IsNull(this.tabletblConfig_AgentGroup.FKFailOverColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKFailOverNull() {
                this[this.tabletblConfig_AgentGroup.FKFailOverColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastModifiedIdentityNull() {
                return this.IsNull(this.tabletblConfig_AgentGroup.LastModifiedIdentityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastModifiedIdentityNull() {
                this[this.tabletblConfig_AgentGroup.LastModifiedIdentityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_AgentGroup.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_AgentGroup.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_AgentGroup.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_AgentGroup.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_AgentGroup.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_AgentGroup.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_AgentGroup.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_AgentGroup.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupMembersRow[] GettblConfig_AgentGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_AgentGroupMembersRow[0];
                }
                return ((tblConfig_AgentGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint"])));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Exchange_AgentGroupRow[] GettblConfig_Attributes_Exchange_AgentGroupRows() {
                if ((this.Table.ChildRelations["tblConfig_AgentGroup_tblConfig_Attributes_Exchange_AgentGroup_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_Exchange_AgentGroupRow[0];
                }
                return ((tblConfig_Attributes_Exchange_AgentGroupRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_AgentGroup_tblConfig_Attributes_Exchange_AgentGroup_fk_constraint"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Fax_AgentGroupRow[] GettblConfig_Attributes_Fax_AgentGroupRows() {
                if ((this.Table.ChildRelations["tblConfig_AgentGroup_tblConfig_Attributes_Fax_AgentGroup_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_Fax_AgentGroupRow[0];
                }
                return ((tblConfig_Attributes_Fax_AgentGroupRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_AgentGroup_tblConfig_Attributes_Fax_AgentGroup_fk_constraint"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueAgentGroupMembersRow[] GettblConfig_QueueAgentGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_QueueAgentGroupMembersRow[0];
                }
                return ((tblConfig_QueueAgentGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_TeamAgentGroupMembersRow[] GettblConfig_TeamAgentGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_AgentGroup_tblConfig_TeamAgentGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_TeamAgentGroupMembersRow[0];
                }
                return ((tblConfig_TeamAgentGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_AgentGroup_tblConfig_TeamAgentGroupMembers_fk_constraint"])));
            }
        }
    }
}
