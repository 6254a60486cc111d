namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet 
    {

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_ExtensionRow : global::System.Data.DataRow 
        {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HotDeskUserExternalDialingPrefix {
                get {
                    return ((string)(this[this.tabletblConfig_Extension.HotDeskUserExternalDialingPrefixColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.HotDeskUserExternalDialingPrefixColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HotDeskUserExternalNumber {
                get {
                    return ((string)(this[this.tabletblConfig_Extension.HotDeskUserExternalNumberColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.HotDeskUserExternalNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ServiceLevel {
                get {
                    return ((int)(this[this.tabletblConfig_Extension.ServiceLevelColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.ServiceLevelColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AcdEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_Extension.AcdEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.AcdEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_CallflowRow tblConfig_VWM_CallflowRow {
                get {
                    return ((tblConfig_VWM_CallflowRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Callflow_tblConfig_Extension_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Callflow_tblConfig_Extension_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Extension_fk_constraint {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Extension_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Extension_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterprise_ComputerRow tblEnterprise_ComputerRow {
                get {
                    return ((tblEnterprise_ComputerRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterprise_Computer_tblConfig_Extension_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterprise_Computer_tblConfig_Extension_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_COSRow tblConfig_COSRow {
                get {
                    return ((tblConfig_COSRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_COS_tblConfig_Extension_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_COS_tblConfig_Extension_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKVoiceNodeNull() {
                return this.IsNull(this.tabletblConfig_Extension.FKVoiceNodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKVoiceNodeNull() {
                this[this.tabletblConfig_Extension.FKVoiceNodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKFailOverNull() {
                return this.IsNull(this.tabletblConfig_Extension.FKFailOverColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKFailOverNull() {
                this[this.tabletblConfig_Extension.FKFailOverColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIQPortIDNull() {
                return this.IsNull(this.tabletblConfig_Extension.IQPortIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIQPortIDNull() {
                this[this.tabletblConfig_Extension.IQPortIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Extension.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Extension.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Extension.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Extension.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPreviousOwnerNull() {
                return this.IsNull(this.tabletblConfig_Extension.PreviousOwnerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPreviousOwnerNull() {
                this[this.tabletblConfig_Extension.PreviousOwnerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Extension.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Extension.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Extension.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Extension.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKComputerNull() {
                return this.IsNull(this.tabletblConfig_Extension.FKComputerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKComputerNull() {
                this[this.tabletblConfig_Extension.FKComputerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKCallflowNull() {
                return this.IsNull(this.tabletblConfig_Extension.FKCallflowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKCallflowNull() {
                this[this.tabletblConfig_Extension.FKCallflowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPAddressNull() {
                return this.IsNull(this.tabletblConfig_Extension.IPAddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPAddressNull() {
                this[this.tabletblConfig_Extension.IPAddressColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFkCosNull() {
                return this.IsNull(this.tabletblConfig_Extension.FkCosColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFkCosNull() {
                this[this.tabletblConfig_Extension.FkCosColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_HuntGroupMembersRow[] GettblConfig_HuntGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_Extension_tblConfig_HuntGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_HuntGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_HuntGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Extension_tblConfig_HuntGroupMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_SubscriberExtensionMembersRow[] GettblConfig_CA_SubscriberExtensionMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_Extension_tblConfig_CA_SubscriberExtensionMembers_fk_constraint"] == null)) {
                    return new tblConfig_CA_SubscriberExtensionMembersRow[0];
                }
                else {
                    return ((tblConfig_CA_SubscriberExtensionMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Extension_tblConfig_CA_SubscriberExtensionMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueAgentGroupMembersRow[] GettblConfig_QueueAgentGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_Extension_tblConfig_QueueAgentGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_QueueAgentGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_QueueAgentGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Extension_tblConfig_QueueAgentGroupMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionGroupMembersRow[] GettblConfig_ExtensionGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_Extension_tblConfig_ExtensionGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_ExtensionGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_ExtensionGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Extension_tblConfig_ExtensionGroupMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeExtensionMembersRow[] GettblConfig_EmployeeExtensionMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_Extension_tblConfig_EmployeeExtensionMembers_fk_constraint"] == null)) {
                    return new tblConfig_EmployeeExtensionMembersRow[0];
                }
                else {
                    return ((tblConfig_EmployeeExtensionMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Extension_tblConfig_EmployeeExtensionMembers_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_AgentRow : global::System.Data.DataRow 
        {
            
            private tblConfig_AgentDataTable tabletblConfig_Agent;
            
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return this.tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint;
                }
                set {
                    this.tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint = value;
                }
            }
            
            public AgentStateRow GetStateRow() {
                return ((ApplicationData)(this.Table.DataSet)).AgentState.FindByPkey(this.Pkey);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_AgentRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Agent = ((tblConfig_AgentDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((System.Guid)(this[this.tabletblConfig_Agent.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Agent.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKMasterAgent {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Agent.FKMasterAgentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKMasterAgent\' in table \'tblConfig_Agent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Agent.FKMasterAgentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FirstName {
                get {
                    return ((string)(this[this.tabletblConfig_Agent.FirstNameColumn]));
                }
                set {
                    this[this.tabletblConfig_Agent.FirstNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LastName {
                get {
                    return ((string)(this[this.tabletblConfig_Agent.LastNameColumn]));
                }
                set {
                    this[this.tabletblConfig_Agent.LastNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Agent.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_Agent.Last_ModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_Agent.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_Agent.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Auto_Programmed {
                get {
                    return ((bool)(this[this.tabletblConfig_Agent.Auto_ProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_Agent.Auto_ProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKEmployee {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Agent.FKEmployeeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKEmployee\' in table \'tblConfig_Agent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Agent.FKEmployeeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSite {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Agent.FKSiteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSite\' in table \'tblConfig_Agent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Agent.FKSiteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNode {
                get {
                    return ((System.Guid)(this[this.tabletblConfig_Agent.FKNodeColumn]));
                }
                set {
                    this[this.tabletblConfig_Agent.FKNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKFailOver {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Agent.FKFailOverColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKFailOver\' in table \'tblConfig_Agent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Agent.FKFailOverColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ExistsOnPBX {
                get {
                    return ((bool)(this[this.tabletblConfig_Agent.ExistsOnPBXColumn]));
                }
                set {
                    this[this.tabletblConfig_Agent.ExistsOnPBXColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LastModifiedIdentity {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Agent.LastModifiedIdentityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastModifiedIdentity\' in table \'tblConfig_Agent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Agent.LastModifiedIdentityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool isActive {
                get {
                    return ((bool)(this[this.tabletblConfig_Agent.isActiveColumn]));
                }
                set {
                    this[this.tabletblConfig_Agent.isActiveColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Agent.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Agent.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Agent.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Agent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Agent.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Agent.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Agent.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Agent.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Agent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Agent.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRealTime {
                get {
                    return ((bool)(this[this.tabletblConfig_Agent.IsRealTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Agent.IsRealTimeColumn] = value;
                }
            }
            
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
            public System.Guid FKCOS {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Agent.FKCOSColumn]));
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
            public System.Guid FKCOR {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Agent.FKCORColumn]));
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
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Agent.CreatedByClientIdColumn]));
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
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Agent.ModifiedByClientIdColumn]));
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
            public bool IsOffboardVoice {
                get {
                    return ((bool)(this[this.tabletblConfig_Agent.IsOffboardVoiceColumn]));
                }
                set {
                    this[this.tabletblConfig_Agent.IsOffboardVoiceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IntegratedSoftphonePassword {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Agent.IntegratedSoftphonePasswordColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegratedSoftphonePassword\' in table \'tblConfig_Agent\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Agent.IntegratedSoftphonePasswordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKGatewayMediaServer {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Agent.FKGatewayMediaServerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKGatewayMediaServer\' in table \'tblConfig_Agent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Agent.FKGatewayMediaServerColumn] = value;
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
            public tblConfig_EmployeeRow tblConfig_EmployeeRow {
                get {
                    return ((tblConfig_EmployeeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Employee_tblConfig_Agent_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Employee_tblConfig_Agent_fk_constraint"]);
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
            public tblConfig_COSRow tblConfig_COSRow {
                get {
                    return ((tblConfig_COSRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_COS_tblConfig_Agent_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_COS_tblConfig_Agent_fk_constraint"]);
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
        }
    }
}
