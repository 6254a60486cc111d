#pragma warning disable 1591

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    public partial class DSVA : global::System.Data.DataSet
    {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_ExtensionRow : global::System.Data.DataRow
        {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKExtensionType
            {
                get {
                    return ((int)(this[this.tabletblConfig_Extension.FKExtensionTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.FKExtensionTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKDefaultEmployee
            {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Extension.FKDefaultEmployeeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKDefaultEmployee\' in table \'tblConfig_Extension\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Extension.FKDefaultEmployeeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCosted
            {
                get {
                    return ((bool)(this[this.tabletblConfig_Extension.IsCostedColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.IsCostedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsResiliant
            {
                get {
                    try {
                        return ((bool)(this[this.tabletblConfig_Extension.IsResiliantColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsResiliant\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Extension.IsResiliantColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKFailOver
            {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Extension.FKFailOverColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKFailOver\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Extension.FKFailOverColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IQPortID
            {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_Extension.IQPortIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IQPortID\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Extension.IQPortIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool isActive
            {
                get {
                    return ((bool)(this[this.tabletblConfig_Extension.isActiveColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.isActiveColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow
            {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["FK_tblEnterpriseConfig_Node_tblConfig_Extension"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_tblEnterpriseConfig_Node_tblConfig_Extension"]);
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
            public bool IsFKDefaultEmployeeNull() {
                return this.IsNull(this.tabletblConfig_Extension.FKDefaultEmployeeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKDefaultEmployeeNull() {
                this[this.tabletblConfig_Extension.FKDefaultEmployeeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsResiliantNull() {
                return this.IsNull(this.tabletblConfig_Extension.IsResiliantColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsResiliantNull() {
                this[this.tabletblConfig_Extension.IsResiliantColumn] = global::System.Convert.DBNull;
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
            public tblConfig_EmployeeExtensionMembersRow[] GettblConfig_EmployeeExtensionMembersRows() {
                return ((tblConfig_EmployeeExtensionMembersRow[])(this.GetChildRows(this.Table.ChildRelations["FK_tblConfig_Extension_tblConfig_EmployeeExtensionMembers"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionGroupMembersRow[] GettblConfig_ExtensionGroupMembersRows() {
                return ((tblConfig_ExtensionGroupMembersRow[])(this.GetChildRows(this.Table.ChildRelations["FK_tblConfig_ExtensionGroupMembers_tblConfig_Extension"])));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_ExtensionGroupRow : global::System.Data.DataRow
        {
            
            private tblConfig_ExtensionGroupDataTable tabletblConfig_ExtensionGroup;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_ExtensionGroupRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_ExtensionGroup = ((tblConfig_ExtensionGroupDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey
            {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_ExtensionGroup.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_ExtensionGroup.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name
            {
                get {
                    return ((string)(this[this.tabletblConfig_ExtensionGroup.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_ExtensionGroup.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified
            {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_ExtensionGroup.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_ExtensionGroup.Last_ModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Auto_Programmed
            {
                get {
                    return ((bool)(this[this.tabletblConfig_ExtensionGroup.Auto_ProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_ExtensionGroup.Auto_ProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting
            {
                get {
                    return ((string)(this[this.tabletblConfig_ExtensionGroup.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_ExtensionGroup.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKExtensionType
            {
                get {
                    return ((int)(this[this.tabletblConfig_ExtensionGroup.FKExtensionTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_ExtensionGroup.FKExtensionTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionGroupMembersRow[] GettblConfig_ExtensionGroupMembersRows() {
                return ((tblConfig_ExtensionGroupMembersRow[])(this.GetChildRows(this.Table.ChildRelations["FK_tblConfig_ExtensionGroupMembers_tblConfig_ExtensionGroup"])));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_ExtensionGroupMembersRow : global::System.Data.DataRow
        {
            
            private tblConfig_ExtensionGroupMembersDataTable tabletblConfig_ExtensionGroupMembers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_ExtensionGroupMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_ExtensionGroupMembers = ((tblConfig_ExtensionGroupMembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKExtension
            {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_ExtensionGroupMembers.FKExtensionColumn]));
                }
                set {
                    this[this.tabletblConfig_ExtensionGroupMembers.FKExtensionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKExtensionGroup
            {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_ExtensionGroupMembers.FKExtensionGroupColumn]));
                }
                set {
                    this[this.tabletblConfig_ExtensionGroupMembers.FKExtensionGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionRow tblConfig_ExtensionRow
            {
                get {
                    return ((tblConfig_ExtensionRow)(this.GetParentRow(this.Table.ParentRelations["FK_tblConfig_ExtensionGroupMembers_tblConfig_Extension"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_tblConfig_ExtensionGroupMembers_tblConfig_Extension"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionGroupRow tblConfig_ExtensionGroupRow
            {
                get {
                    return ((tblConfig_ExtensionGroupRow)(this.GetParentRow(this.Table.ParentRelations["FK_tblConfig_ExtensionGroupMembers_tblConfig_ExtensionGroup"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_tblConfig_ExtensionGroupMembers_tblConfig_ExtensionGroup"]);
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_TrunkRow : global::System.Data.DataRow
        {
            
            private tblConfig_TrunkDataTable tabletblConfig_Trunk;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_TrunkRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Trunk = ((tblConfig_TrunkDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey
            {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Trunk.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Trunk.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name
            {
                get {
                    return ((string)(this[this.tabletblConfig_Trunk.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_Trunk.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting
            {
                get {
                    return ((string)(this[this.tabletblConfig_Trunk.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_Trunk.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified
            {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Trunk.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_Trunk.Last_ModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Auto_Programmed
            {
                get {
                    return ((bool)(this[this.tabletblConfig_Trunk.Auto_ProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_Trunk.Auto_ProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNode
            {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Trunk.FKNodeColumn]));
                }
                set {
                    this[this.tabletblConfig_Trunk.FKNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool isActive
            {
                get {
                    return ((bool)(this[this.tabletblConfig_Trunk.isActiveColumn]));
                }
                set {
                    this[this.tabletblConfig_Trunk.isActiveColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow
            {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["FK_tblEnterpriseConfig_Node_tblConfig_Trunk"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_tblEnterpriseConfig_Node_tblConfig_Trunk"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_TrunkGroupMembersRow[] GettblConfig_TrunkGroupMembersRows() {
                return ((tblConfig_TrunkGroupMembersRow[])(this.GetChildRows(this.Table.ChildRelations["FK_tblConfig_TrunkGroupMembers_tblConfig_Trunk"])));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_TrunkGroupRow : global::System.Data.DataRow
        {
            
            private tblConfig_TrunkGroupDataTable tabletblConfig_TrunkGroup;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_TrunkGroupRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_TrunkGroup = ((tblConfig_TrunkGroupDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey
            {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_TrunkGroup.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_TrunkGroup.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name
            {
                get {
                    return ((string)(this[this.tabletblConfig_TrunkGroup.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_TrunkGroup.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting
            {
                get {
                    return ((string)(this[this.tabletblConfig_TrunkGroup.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_TrunkGroup.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Auto_Programmed
            {
                get {
                    return ((bool)(this[this.tabletblConfig_TrunkGroup.Auto_ProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_TrunkGroup.Auto_ProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified
            {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_TrunkGroup.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_TrunkGroup.Last_ModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CallCosting_DoNotCostCalls
            {
                get {
                    return ((bool)(this[this.tabletblConfig_TrunkGroup.CallCosting_DoNotCostCallsColumn]));
                }
                set {
                    this[this.tabletblConfig_TrunkGroup.CallCosting_DoNotCostCallsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CallCosting_IsIntraSwitch
            {
                get {
                    return ((bool)(this[this.tabletblConfig_TrunkGroup.CallCosting_IsIntraSwitchColumn]));
                }
                set {
                    this[this.tabletblConfig_TrunkGroup.CallCosting_IsIntraSwitchColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CallCosting_InboundCarrierPlan
            {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_TrunkGroup.CallCosting_InboundCarrierPlanColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CallCosting_InboundCarrierPlan\' in table \'tblConfig_TrunkGrou" +
                                "p\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_TrunkGroup.CallCosting_InboundCarrierPlanColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CallCosting_OutboundCarrierPlan
            {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_TrunkGroup.CallCosting_OutboundCarrierPlanColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CallCosting_OutboundCarrierPlan\' in table \'tblConfig_TrunkGr" +
                                "oup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_TrunkGroup.CallCosting_OutboundCarrierPlanColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CallCosting_CCMICarrierID
            {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_TrunkGroup.CallCosting_CCMICarrierIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CallCosting_CCMICarrierID\' in table \'tblConfig_TrunkGroup\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_TrunkGroup.CallCosting_CCMICarrierIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNode
            {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_TrunkGroup.FKNodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKNode\' in table \'tblConfig_TrunkGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_TrunkGroup.FKNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow
            {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["FK_tblEnterpriseConfig_Node_tblConfig_TrunkGroup"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_tblEnterpriseConfig_Node_tblConfig_TrunkGroup"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCallCosting_InboundCarrierPlanNull() {
                return this.IsNull(this.tabletblConfig_TrunkGroup.CallCosting_InboundCarrierPlanColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCallCosting_InboundCarrierPlanNull() {
                this[this.tabletblConfig_TrunkGroup.CallCosting_InboundCarrierPlanColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCallCosting_OutboundCarrierPlanNull() {
                return this.IsNull(this.tabletblConfig_TrunkGroup.CallCosting_OutboundCarrierPlanColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCallCosting_OutboundCarrierPlanNull() {
                this[this.tabletblConfig_TrunkGroup.CallCosting_OutboundCarrierPlanColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCallCosting_CCMICarrierIDNull() {
                return this.IsNull(this.tabletblConfig_TrunkGroup.CallCosting_CCMICarrierIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCallCosting_CCMICarrierIDNull() {
                this[this.tabletblConfig_TrunkGroup.CallCosting_CCMICarrierIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKNodeNull() {
                return this.IsNull(this.tabletblConfig_TrunkGroup.FKNodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKNodeNull() {
                this[this.tabletblConfig_TrunkGroup.FKNodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_TrunkGroupMembersRow[] GettblConfig_TrunkGroupMembersRows() {
                return ((tblConfig_TrunkGroupMembersRow[])(this.GetChildRows(this.Table.ChildRelations["FK_tblConfig_TrunkGroupMembers_tblConfig_TrunkGroup"])));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_TrunkGroupMembersRow : global::System.Data.DataRow
        {
            
            private tblConfig_TrunkGroupMembersDataTable tabletblConfig_TrunkGroupMembers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_TrunkGroupMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_TrunkGroupMembers = ((tblConfig_TrunkGroupMembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKTrunk
            {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_TrunkGroupMembers.FKTrunkColumn]));
                }
                set {
                    this[this.tabletblConfig_TrunkGroupMembers.FKTrunkColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKTrunkGroup
            {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_TrunkGroupMembers.FKTrunkGroupColumn]));
                }
                set {
                    this[this.tabletblConfig_TrunkGroupMembers.FKTrunkGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_TrunkRow tblConfig_TrunkRow
            {
                get {
                    return ((tblConfig_TrunkRow)(this.GetParentRow(this.Table.ParentRelations["FK_tblConfig_TrunkGroupMembers_tblConfig_Trunk"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_tblConfig_TrunkGroupMembers_tblConfig_Trunk"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_TrunkGroupRow tblConfig_TrunkGroupRow
            {
                get {
                    return ((tblConfig_TrunkGroupRow)(this.GetParentRow(this.Table.ParentRelations["FK_tblConfig_TrunkGroupMembers_tblConfig_TrunkGroup"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_tblConfig_TrunkGroupMembers_tblConfig_TrunkGroup"]);
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_EmployeeExtensionMembersRow : global::System.Data.DataRow
        {
            
            private tblConfig_EmployeeExtensionMembersDataTable tabletblConfig_EmployeeExtensionMembers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_EmployeeExtensionMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_EmployeeExtensionMembers = ((tblConfig_EmployeeExtensionMembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKEmployee
            {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_EmployeeExtensionMembers.FKEmployeeColumn]));
                }
                set {
                    this[this.tabletblConfig_EmployeeExtensionMembers.FKEmployeeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKExtension
            {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_EmployeeExtensionMembers.FKExtensionColumn]));
                }
                set {
                    this[this.tabletblConfig_EmployeeExtensionMembers.FKExtensionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeRow tblConfig_EmployeeRow
            {
                get {
                    return ((tblConfig_EmployeeRow)(this.GetParentRow(this.Table.ParentRelations["FK_tblConfig_Employee_tblConfig_EmployeeExtensionMembers"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_tblConfig_Employee_tblConfig_EmployeeExtensionMembers"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionRow tblConfig_ExtensionRow
            {
                get {
                    return ((tblConfig_ExtensionRow)(this.GetParentRow(this.Table.ParentRelations["FK_tblConfig_Extension_tblConfig_EmployeeExtensionMembers"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_tblConfig_Extension_tblConfig_EmployeeExtensionMembers"]);
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_AgentRowChangeEvent : global::System.EventArgs
        {
            
            private tblConfig_AgentRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentRowChangeEvent(tblConfig_AgentRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_AgentGroupRowChangeEvent : global::System.EventArgs
        {
            
            private tblConfig_AgentGroupRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupRowChangeEvent(tblConfig_AgentGroupRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_AgentGroupMembersRowChangeEvent : global::System.EventArgs
        {
            
            private tblConfig_AgentGroupMembersRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupMembersRowChangeEvent(tblConfig_AgentGroupMembersRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupMembersRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_Attributes_Mitai_QueueRowChangeEvent : global::System.EventArgs
        {
            
            private tblConfig_Attributes_Mitai_QueueRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Mitai_QueueRowChangeEvent(tblConfig_Attributes_Mitai_QueueRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
        }
    }
}

#pragma warning restore 1591
