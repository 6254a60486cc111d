#pragma warning disable 1591

namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_QueueRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LastModifiedIdentity {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Queue.LastModifiedIdentityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastModifiedIdentity\' in table \'tblConfig_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Queue.LastModifiedIdentityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool InterflowEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_Queue.InterflowEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.InterflowEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool isActive {
                get {
                    return ((bool)(this[this.tabletblConfig_Queue.isActiveColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.isActiveColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRealTime {
                get {
                    return ((bool)(this[this.tabletblConfig_Queue.IsRealTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.IsRealTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Queue.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Queue.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Queue.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Queue.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Queue.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Queue.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnabledForMitai {
                get {
                    return ((bool)(this[this.tabletblConfig_Queue.IsEnabledForMitaiColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.IsEnabledForMitaiColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IncludeWorkTimer {
                get {
                    return ((bool)(this[this.tabletblConfig_Queue.IncludeWorkTimerColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.IncludeWorkTimerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClassificationCodeMandatory {
                get {
                    return ((bool)(this[this.tabletblConfig_Queue.IsClassificationCodeMandatoryColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.IsClassificationCodeMandatoryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int WrapUpTimerValue {
                get {
                    return ((int)(this[this.tabletblConfig_Queue.WrapUpTimerValueColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.WrapUpTimerValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWrapUpTimeEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_Queue.IsWrapUpTimeEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.IsWrapUpTimeEnabledColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ClassificationCodeCancelsWorkTimer
            {
                get
                {
                    return ((bool)(this[this.tabletblConfig_Queue.ClassificationCodeCancelsWorkTimerColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Queue.ClassificationCodeCancelsWorkTimerColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Queue.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Queue.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Queue.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Queue.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKQueueDestinationAbandon {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Queue.FKQueueDestinationAbandonColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKQueueDestinationAbandon\' in table \'tblConfig_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Queue.FKQueueDestinationAbandonColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKCallbackQueueCondition {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Queue.FKCallbackQueueConditionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKCallbackQueueCondition\' in table \'tblConfig_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Queue.FKCallbackQueueConditionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool EnableQueueForWebCallbacks {
                get {
                    return ((bool)(this[this.tabletblConfig_Queue.EnableQueueForWebCallbacksColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.EnableQueueForWebCallbacksColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CallbackQueueConditionData {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Queue.CallbackQueueConditionDataColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CallbackQueueConditionData\' in table \'tblConfig_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Queue.CallbackQueueConditionDataColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKOutboundCallbackWorkflowAbandon {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Queue.FKOutboundCallbackWorkflowAbandonColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKOutboundCallbackWorkflowAbandon\' in table \'tblConfig_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Queue.FKOutboundCallbackWorkflowAbandonColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKInQueueRoutingWorkflow {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Queue.FKInQueueRoutingWorkflowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKInQueueRoutingWorkflow\' in table \'tblConfig_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Queue.FKInQueueRoutingWorkflowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool EnableQueueControl {
                get {
                    return ((bool)(this[this.tabletblConfig_Queue.EnableQueueControlColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.EnableQueueControlColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKQueueControlPlan {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Queue.FKQueueControlPlanColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKQueueControlPlan\' in table \'tblConfig_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Queue.FKQueueControlPlanColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKQueueControlSchedule {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Queue.FKQueueControlScheduleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKQueueControlSchedule\' in table \'tblConfig_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Queue.FKQueueControlScheduleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int QueueType {
                get {
                    return ((int)(this[this.tabletblConfig_Queue.QueueTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.QueueTypeColumn] = value;
                }
            }
            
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
            public global::System.Guid FKAgentWorkflow {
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
            public global::System.Guid FKMusicOnHoldPlaylist {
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
            public global::System.Guid FKMediaWorkflow {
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
            public global::System.Guid FKHPiQWorkflow {
                get {
                    try
                    {
                        return ((global::System.Guid)(this[this.tabletblConfig_Queue.FKHPiQWorkflowColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKHPiQWorkflow\' in table \'tblConfig_Queue\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblConfig_Queue.FKHPiQWorkflowColumn] = value;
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
            public tblConfig_PlayListRow tblConfig_PlayListRow {
                get {
                    return ((tblConfig_PlayListRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_PlayList_tblConfig_Queue_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_PlayList_tblConfig_Queue_fk_constraint"]);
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
            public tblConfig_VWM_CallflowRow tblConfig_VWM_CallflowRowBytblConfig_VWM_Callflow_tblConfig_Queue_fk_constraint {
                get {
                    return ((tblConfig_VWM_CallflowRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Callflow_tblConfig_Queue_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Callflow_tblConfig_Queue_fk_constraint"]);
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
            public tblConfig_ScheduleRow tblConfig_ScheduleRow {
                get {
                    return ((tblConfig_ScheduleRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Schedule_tblConfig_Queue_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Schedule_tblConfig_Queue_fk_constraint"]);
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
            public tblConfig_AgentPreannounceRow[] GettblConfig_AgentPreannounceRows() {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_AgentPreannounce_fk_constraint"] == null)) {
                    return new tblConfig_AgentPreannounceRow[0];
                }
                else {
                    return ((tblConfig_AgentPreannounceRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_AgentPreannounce_fk_constraint"])));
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
            public tblConfig_PlayListQueueMembersRow[] GettblConfig_PlayListQueueMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_PlayListQueueMembers_fk_constraint"] == null)) {
                    return new tblConfig_PlayListQueueMembersRow[0];
                }
                else {
                    return ((tblConfig_PlayListQueueMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_PlayListQueueMembers_fk_constraint"])));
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
            public tblConfig_QueueGroupMembersRow[] GettblConfig_QueueGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_QueueGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_QueueGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueGroupMembers_fk_constraint"])));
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
        }
    }
}

#pragma warning restore 1591
