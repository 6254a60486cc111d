#pragma warning disable 1591

namespace jaltaRen.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        public partial class tblEnterpriseConfig_NodeRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCallRecorderTypeNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.CallRecorderTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCallRecorderTypeNull() {
                this[this.tabletblEnterpriseConfig_Node.CallRecorderTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutboundDialingPrefixNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.OutboundDialingPrefixColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutboundDialingPrefixNull() {
                this[this.tabletblEnterpriseConfig_Node.OutboundDialingPrefixColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCallRecorderConnectionInfoNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.CallRecorderConnectionInfoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCallRecorderConnectionInfoNull() {
                this[this.tabletblEnterpriseConfig_Node.CallRecorderConnectionInfoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSilentMonitorNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.SilentMonitorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSilentMonitorNull() {
                this[this.tabletblEnterpriseConfig_Node.SilentMonitorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsArsDigitNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.ArsDigitColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetArsDigitNull() {
                this[this.tabletblEnterpriseConfig_Node.ArsDigitColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Node.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Node.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMisyncLastSyncTimeNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.MisyncLastSyncTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMisyncLastSyncTimeNull() {
                this[this.tabletblEnterpriseConfig_Node.MisyncLastSyncTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentRow[] GettblConfig_AgentRowsBytblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint"] == null)) {
                    return new tblConfig_AgentRow[0];
                }
                else {
                    return ((tblConfig_AgentRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentRow[] GettblConfig_AgentRowsBytblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint"] == null)) {
                    return new tblConfig_AgentRow[0];
                }
                else {
                    return ((tblConfig_AgentRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupRow[] GettblConfig_AgentGroupRowsBytblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint"] == null)) {
                    return new tblConfig_AgentGroupRow[0];
                }
                else {
                    return ((tblConfig_AgentGroupRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupRow[] GettblConfig_AgentGroupRowsBytblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint"] == null)) {
                    return new tblConfig_AgentGroupRow[0];
                }
                else {
                    return ((tblConfig_AgentGroupRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionRow[] GettblConfig_ExtensionRowsBytblEnterpriseConfig_Node_tblConfig_Extension_fk_constraint() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Extension_fk_constraint"] == null)) {
                    return new tblConfig_ExtensionRow[0];
                }
                else {
                    return ((tblConfig_ExtensionRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Extension_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionRow[] GettblConfig_ExtensionRowsBytblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint"] == null)) {
                    return new tblConfig_ExtensionRow[0];
                }
                else {
                    return ((tblConfig_ExtensionRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_IQueueActionRow[] GettblConfig_IQueueActionRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_IQueueAction_fk_constraint"] == null)) {
                    return new tblConfig_IQueueActionRow[0];
                }
                else {
                    return ((tblConfig_IQueueActionRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_IQueueAction_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_IQueueExitReasonRow[] GettblConfig_IQueueExitReasonRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_IQueueExitReason_fk_constraint"] == null)) {
                    return new tblConfig_IQueueExitReasonRow[0];
                }
                else {
                    return ((tblConfig_IQueueExitReasonRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_IQueueExitReason_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_IQueueVoiceCallbackQueueRow[] GettblConfig_IQueueVoiceCallbackQueueRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_IQueueVoiceCallbackQueue_fk_constraint"] == null)) {
                    return new tblConfig_IQueueVoiceCallbackQueueRow[0];
                }
                else {
                    return ((tblConfig_IQueueVoiceCallbackQueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_IQueueVoiceCallbackQueue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_IQueueWebCallbackQueueRow[] GettblConfig_IQueueWebCallbackQueueRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_IQueueWebCallbackQueue_fk_constraint"] == null)) {
                    return new tblConfig_IQueueWebCallbackQueueRow[0];
                }
                else {
                    return ((tblConfig_IQueueWebCallbackQueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_IQueueWebCallbackQueue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow[] GettblConfig_QueueRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint"] == null)) {
                    return new tblConfig_QueueRow[0];
                }
                else {
                    return ((tblConfig_QueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_TrunkRow[] GettblConfig_TrunkRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Trunk_fk_constraint"] == null)) {
                    return new tblConfig_TrunkRow[0];
                }
                else {
                    return ((tblConfig_TrunkRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Trunk_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_TrunkGroupRow[] GettblConfig_TrunkGroupRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_TrunkGroup_fk_constraint"] == null)) {
                    return new tblConfig_TrunkGroupRow[0];
                }
                else {
                    return ((tblConfig_TrunkGroupRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_TrunkGroup_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow[] GettblEnterpriseConfig_NodeRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_NodeRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_NodeRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[] GettblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_ExchangeRow[] GettblEnterpriseConfig_Node_Attributes_ExchangeRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_ExchangeRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_ExchangeRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_iQueueRow[] GettblEnterpriseConfig_Node_Attributes_iQueueRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_iQueue_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_iQueueRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_iQueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_iQueue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SX200Row[] GettblEnterpriseConfig_Node_Attributes_SX200Rows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_SX200Row[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_SX200Row[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SX2000ACDRow[] GettblEnterpriseConfig_Node_Attributes_SX2000ACDRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_SX2000ACDRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_SX2000ACDRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow[] GettblEnterpriseConfig_Node_Attributes_SX2000MiTAIRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SX2000UCDRow[] GettblEnterpriseConfig_Node_Attributes_SX2000UCDRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_SX2000UCDRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_SX2000UCDRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SX200RTRow[] GettblEnterpriseConfig_Node_Attributes_SX200RTRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_SX200RTRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_SX200RTRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_Callator5000Row[] GettblEnterpriseConfig_Node_Attributes_Callator5000Rows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Callator5000_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_Callator5000Row[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_Callator5000Row[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Callator5000_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow[] GettblEnterpriseConfig_SiteRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_SiteRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_SiteRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_COSRow[] GettblConfig_COSRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_COS_fk_constraint"] == null)) {
                    return new tblConfig_COSRow[0];
                }
                else {
                    return ((tblConfig_COSRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_COS_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CORRow[] GettblConfig_CORRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_COR_fk_constraint"] == null)) {
                    return new tblConfig_CORRow[0];
                }
                else {
                    return ((tblConfig_CORRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_COR_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_SystemOptionsRow[] GettblConfig_SystemOptionsRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_SystemOptions_fk_constraint"] == null)) {
                    return new tblConfig_SystemOptionsRow[0];
                }
                else {
                    return ((tblConfig_SystemOptionsRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_SystemOptions_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_SMDROptionsRow[] GettblConfig_SMDROptionsRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_SMDROptions_fk_constraint"] == null)) {
                    return new tblConfig_SMDROptionsRow[0];
                }
                else {
                    return ((tblConfig_SMDROptionsRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_SMDROptions_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow[] GettblEnterpriseConfig_Node_Attributes_OCSFrontEndRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_HuntGroupRow[] GettblConfig_HuntGroupRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_HuntGroup_fk_constraint"] == null)) {
                    return new tblConfig_HuntGroupRow[0];
                }
                else {
                    return ((tblConfig_HuntGroupRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_HuntGroup_fk_constraint"])));
                }
            }
        }
    }
}

#pragma warning restore 1591
