#pragma warning disable 1591

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    public partial class DSYourSite : global::System.Data.DataSet {
        public partial class tblConfig_QueueRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReseizeTimeEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_Queue.IsReseizeTimeEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.IsReseizeTimeEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ReseizeTimerValue {
                get {
                    return ((int)(this[this.tabletblConfig_Queue.ReseizeTimerValueColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.ReseizeTimerValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKAgentWorkflow {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Queue.FKAgentWorkflowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKAgentWorkflow\' in table \'tblConfig_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Queue.FKAgentWorkflowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKMusicOnHoldPlaylist {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Queue.FKMusicOnHoldPlaylistColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKMusicOnHoldPlaylist\' in table \'tblConfig_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Queue.FKMusicOnHoldPlaylistColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKMediaWorkflow {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Queue.FKMediaWorkflowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKMediaWorkflow\' in table \'tblConfig_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Queue.FKMediaWorkflowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAgentAutoAnswerEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_Queue.IsAgentAutoAnswerEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.IsAgentAutoAnswerEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKHPiQWorkflow {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Queue.FKHPiQWorkflowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKHPiQWorkflow\' in table \'tblConfig_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Queue.FKHPiQWorkflowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ScheduleRow tblConfig_ScheduleRow {
                get {
                    return ((tblConfig_ScheduleRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Schedule_tblConfig_Queue_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Schedule_tblConfig_Queue_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_CallflowRow tblConfig_VWM_CallflowRowBytblConfig_VWM_Callflow_tblConfig_Queue_fk_constraint {
                get {
                    return ((tblConfig_VWM_CallflowRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Callflow_tblConfig_Queue_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Callflow_tblConfig_Queue_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_SubroutineRow tblConfig_VWM_SubroutineRow {
                get {
                    return ((tblConfig_VWM_SubroutineRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Subroutine_tblConfig_Queue_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Subroutine_tblConfig_Queue_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_PlayListRow tblConfig_PlayListRow {
                get {
                    return ((tblConfig_PlayListRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_PlayList_tblConfig_Queue_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_PlayList_tblConfig_Queue_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_CallflowRow tblConfig_VWM_CallflowRowBytblConfig_VWM_Callflow_tblConfig_Queue1_fk_constraint {
                get {
                    return ((tblConfig_VWM_CallflowRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Callflow_tblConfig_Queue1_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Callflow_tblConfig_Queue1_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow tblConfig_QueueRowParent {
                get {
                    return ((tblConfig_QueueRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_Queue_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_Queue_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDialableNull() {
                return this.IsNull(this.tabletblConfig_Queue.DialableColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDialableNull() {
                this[this.tabletblConfig_Queue.DialableColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKBusinessHourProfileForRealTimeAndReportingNull() {
                return this.IsNull(this.tabletblConfig_Queue.FKBusinessHourProfileForRealTimeAndReportingColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKBusinessHourProfileForRealTimeAndReportingNull() {
                this[this.tabletblConfig_Queue.FKBusinessHourProfileForRealTimeAndReportingColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInterflowDirectoryNumberNull() {
                return this.IsNull(this.tabletblConfig_Queue.InterflowDirectoryNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInterflowDirectoryNumberNull() {
                this[this.tabletblConfig_Queue.InterflowDirectoryNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUnavailableAnswerPointDirectoryNumberNull() {
                return this.IsNull(this.tabletblConfig_Queue.UnavailableAnswerPointDirectoryNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUnavailableAnswerPointDirectoryNumberNull() {
                this[this.tabletblConfig_Queue.UnavailableAnswerPointDirectoryNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastModifiedIdentityNull() {
                return this.IsNull(this.tabletblConfig_Queue.LastModifiedIdentityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastModifiedIdentityNull() {
                this[this.tabletblConfig_Queue.LastModifiedIdentityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Queue.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Queue.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Queue.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Queue.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Queue.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Queue.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Queue.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Queue.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKQueueDestinationAbandonNull() {
                return this.IsNull(this.tabletblConfig_Queue.FKQueueDestinationAbandonColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKQueueDestinationAbandonNull() {
                this[this.tabletblConfig_Queue.FKQueueDestinationAbandonColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKCallbackQueueConditionNull() {
                return this.IsNull(this.tabletblConfig_Queue.FKCallbackQueueConditionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKCallbackQueueConditionNull() {
                this[this.tabletblConfig_Queue.FKCallbackQueueConditionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCallbackQueueConditionDataNull() {
                return this.IsNull(this.tabletblConfig_Queue.CallbackQueueConditionDataColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCallbackQueueConditionDataNull() {
                this[this.tabletblConfig_Queue.CallbackQueueConditionDataColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKOutboundCallbackWorkflowAbandonNull() {
                return this.IsNull(this.tabletblConfig_Queue.FKOutboundCallbackWorkflowAbandonColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKOutboundCallbackWorkflowAbandonNull() {
                this[this.tabletblConfig_Queue.FKOutboundCallbackWorkflowAbandonColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKInQueueRoutingWorkflowNull() {
                return this.IsNull(this.tabletblConfig_Queue.FKInQueueRoutingWorkflowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKInQueueRoutingWorkflowNull() {
                this[this.tabletblConfig_Queue.FKInQueueRoutingWorkflowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKQueueControlPlanNull() {
                return this.IsNull(this.tabletblConfig_Queue.FKQueueControlPlanColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKQueueControlPlanNull() {
                this[this.tabletblConfig_Queue.FKQueueControlPlanColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKQueueControlScheduleNull() {
                return this.IsNull(this.tabletblConfig_Queue.FKQueueControlScheduleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKQueueControlScheduleNull() {
                this[this.tabletblConfig_Queue.FKQueueControlScheduleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKAgentWorkflowNull() {
                return this.IsNull(this.tabletblConfig_Queue.FKAgentWorkflowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKAgentWorkflowNull() {
                this[this.tabletblConfig_Queue.FKAgentWorkflowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKMusicOnHoldPlaylistNull() {
                return this.IsNull(this.tabletblConfig_Queue.FKMusicOnHoldPlaylistColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKMusicOnHoldPlaylistNull() {
                this[this.tabletblConfig_Queue.FKMusicOnHoldPlaylistColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKMediaWorkflowNull() {
                return this.IsNull(this.tabletblConfig_Queue.FKMediaWorkflowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKMediaWorkflowNull() {
                this[this.tabletblConfig_Queue.FKMediaWorkflowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKHPiQWorkflowNull() {
                return this.IsNull(this.tabletblConfig_Queue.FKHPiQWorkflowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKHPiQWorkflowNull() {
                this[this.tabletblConfig_Queue.FKHPiQWorkflowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Chat_QueueRow[] GettblConfig_Attributes_Chat_QueueRows() {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_Chat_Queue_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_Chat_QueueRow[0];
                }
                else {
                    return ((tblConfig_Attributes_Chat_QueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_Chat_Queue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Exchange_QueueRow[] GettblConfig_Attributes_Exchange_QueueRows() {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_Exchange_Queue_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_Exchange_QueueRow[0];
                }
                else {
                    return ((tblConfig_Attributes_Exchange_QueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_Exchange_Queue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_OpenMedia_QueueRow[] GettblConfig_Attributes_OpenMedia_QueueRows() {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_OpenMedia_Queue_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_OpenMedia_QueueRow[0];
                }
                else {
                    return ((tblConfig_Attributes_OpenMedia_QueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_OpenMedia_Queue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_SMS_QueueRow[] GettblConfig_Attributes_SMS_QueueRows() {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_SMS_Queue_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_SMS_QueueRow[0];
                }
                else {
                    return ((tblConfig_Attributes_SMS_QueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_SMS_Queue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Mitai_QueueRow[] GettblConfig_Attributes_Mitai_QueueRows() {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_Mitai_QueueRow[0];
                }
                else {
                    return ((tblConfig_Attributes_Mitai_QueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow[] GettblConfig_QueueRows() {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_Queue_fk_constraint"] == null)) {
                    return new tblConfig_QueueRow[0];
                }
                else {
                    return ((tblConfig_QueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_Queue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_RingGroupPropertiesRow[] GettblConfig_RingGroupPropertiesRows() {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_RingGroupProperties_fk_constraint"] == null)) {
                    return new tblConfig_RingGroupPropertiesRow[0];
                }
                else {
                    return ((tblConfig_RingGroupPropertiesRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_RingGroupProperties_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueAgentGroupMembersRow[] GettblConfig_QueueAgentGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_QueueAgentGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_QueueAgentGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueControlPlanRow[] GettblConfig_QueueControlPlanRowsBytblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint() {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint"] == null)) {
                    return new tblConfig_QueueControlPlanRow[0];
                }
                else {
                    return ((tblConfig_QueueControlPlanRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueControlPlanRow[] GettblConfig_QueueControlPlanRowsBytblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint() {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint"] == null)) {
                    return new tblConfig_QueueControlPlanRow[0];
                }
                else {
                    return ((tblConfig_QueueControlPlanRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueGroupMembersRow[] GettblConfig_QueueGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_QueueGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_QueueGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueGroupMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueSpectrumsRow[] GettblConfig_QueueSpectrumsRows() {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueSpectrums_fk_constraint"] == null)) {
                    return new tblConfig_QueueSpectrumsRow[0];
                }
                else {
                    return ((tblConfig_QueueSpectrumsRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueSpectrums_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_PlayListQueueMembersRow[] GettblConfig_PlayListQueueMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_PlayListQueueMembers_fk_constraint"] == null)) {
                    return new tblConfig_PlayListQueueMembersRow[0];
                }
                else {
                    return ((tblConfig_PlayListQueueMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_PlayListQueueMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_CallbackGlobalPropertiesRow[] GettblConfig_VWM_CallbackGlobalPropertiesRows() {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_VWM_CallbackGlobalProperties_fk_constraint"] == null)) {
                    return new tblConfig_VWM_CallbackGlobalPropertiesRow[0];
                }
                else {
                    return ((tblConfig_VWM_CallbackGlobalPropertiesRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_VWM_CallbackGlobalProperties_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentPreannounceRow[] GettblConfig_AgentPreannounceRows() {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_AgentPreannounce_fk_constraint"] == null)) {
                    return new tblConfig_AgentPreannounceRow[0];
                }
                else {
                    return ((tblConfig_AgentPreannounceRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_AgentPreannounce_fk_constraint"])));
                }
            }
        }
    }
}

#pragma warning restore 1591
