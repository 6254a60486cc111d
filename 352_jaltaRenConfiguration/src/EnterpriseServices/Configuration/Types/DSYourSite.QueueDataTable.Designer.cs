namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System;

    public partial class DSYourSite : global::System.Data.DataSet {
        public partial class tblConfig_QueueDataTable : global::System.Data.TypedTableBase<tblConfig_QueueRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Last_ModifiedColumn {
                get {
                    return this.columnLast_Modified;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Short_AbdColumn {
                get {
                    return this.columnShort_Abd;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Short_TalkColumn {
                get {
                    return this.columnShort_Talk;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Service_LevelColumn {
                get {
                    return this.columnService_Level;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DialableColumn {
                get {
                    return this.columnDialable;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Auto_ProgrammedColumn {
                get {
                    return this.columnAuto_Programmed;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ServiceLevelGoalPercentageColumn {
                get {
                    return this.columnServiceLevelGoalPercentage;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKNodeColumn {
                get {
                    return this.columnFKNode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKBusinessHourProfileForRealTimeAndReportingColumn {
                get {
                    return this.columnFKBusinessHourProfileForRealTimeAndReporting;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GenerateRealTimeStatsDuringBusHoursOnlyColumn {
                get {
                    return this.columnGenerateRealTimeStatsDuringBusHoursOnly;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PriorityColumn {
                get {
                    return this.columnPriority;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InterflowColumn {
                get {
                    return this.columnInterflow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InterflowTimeSecondsColumn {
                get {
                    return this.columnInterflowTimeSeconds;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InterflowDirectoryNumberColumn {
                get {
                    return this.columnInterflowDirectoryNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AllowOverflowToInterflowBeforeTimeOutColumn {
                get {
                    return this.columnAllowOverflowToInterflowBeforeTimeOut;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UnavailableAnswerPointDirectoryNumberColumn {
                get {
                    return this.columnUnavailableAnswerPointDirectoryNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RealTimeEventsEnabledColumn {
                get {
                    return this.columnRealTimeEventsEnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ExistsOnPBXColumn {
                get {
                    return this.columnExistsOnPBX;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LastModifiedIdentityColumn {
                get {
                    return this.columnLastModifiedIdentity;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InterflowEnabledColumn {
                get {
                    return this.columnInterflowEnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn isActiveColumn {
                get {
                    return this.columnisActive;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsRealTimeColumn {
                get {
                    return this.columnIsRealTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreatedOnColumn {
                get {
                    return this.columnCreatedOn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreatedByColumn {
                get {
                    return this.columnCreatedBy;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ModifiedOnColumn {
                get {
                    return this.columnModifiedOn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ModifiedByColumn {
                get {
                    return this.columnModifiedBy;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsEnabledForMitaiColumn {
                get {
                    return this.columnIsEnabledForMitai;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IncludeWorkTimerColumn {
                get {
                    return this.columnIncludeWorkTimer;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsClassificationCodeMandatoryColumn {
                get {
                    return this.columnIsClassificationCodeMandatory;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn WrapUpTimerValueColumn {
                get {
                    return this.columnWrapUpTimerValue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsWrapUpTimeEnabledColumn {
                get {
                    return this.columnIsWrapUpTimeEnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ClassificationCodeCancelsWorkTimerColumn {
                get {
                    return this.columnClassificationCodeCancelsWorkTimer;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreatedByClientIdColumn {
                get {
                    return this.columnCreatedByClientId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ModifiedByClientIdColumn {
                get {
                    return this.columnModifiedByClientId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKQueueDestinationAbandonColumn {
                get {
                    return this.columnFKQueueDestinationAbandon;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKCallbackQueueConditionColumn {
                get {
                    return this.columnFKCallbackQueueCondition;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EnableQueueForWebCallbacksColumn {
                get {
                    return this.columnEnableQueueForWebCallbacks;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CallbackQueueConditionDataColumn {
                get {
                    return this.columnCallbackQueueConditionData;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKOutboundCallbackWorkflowAbandonColumn {
                get {
                    return this.columnFKOutboundCallbackWorkflowAbandon;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKInQueueRoutingWorkflowColumn {
                get {
                    return this.columnFKInQueueRoutingWorkflow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EnableQueueControlColumn {
                get {
                    return this.columnEnableQueueControl;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKQueueControlPlanColumn {
                get {
                    return this.columnFKQueueControlPlan;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKQueueControlScheduleColumn {
                get {
                    return this.columnFKQueueControlSchedule;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QueueTypeColumn {
                get {
                    return this.columnQueueType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsReseizeTimeEnabledColumn {
                get {
                    return this.columnIsReseizeTimeEnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReseizeTimerValueColumn {
                get {
                    return this.columnReseizeTimerValue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKAgentWorkflowColumn {
                get {
                    return this.columnFKAgentWorkflow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKMusicOnHoldPlaylistColumn {
                get {
                    return this.columnFKMusicOnHoldPlaylist;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKMediaWorkflowColumn {
                get {
                    return this.columnFKMediaWorkflow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsAgentAutoAnswerEnabledColumn {
                get {
                    return this.columnIsAgentAutoAnswerEnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKHPiQWorkflowColumn {
                get {
                    return this.columnFKHPiQWorkflow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow this[int index] {
                get {
                    return ((tblConfig_QueueRow)(this.Rows[index]));
                }
            }

            public event tblConfig_QueueRowChangeEventHandler tblConfig_QueueRowChanging;
            
            public event tblConfig_QueueRowChangeEventHandler tblConfig_QueueRowChanged;
            
            public event tblConfig_QueueRowChangeEventHandler tblConfig_QueueRowDeleting;
            
            public event tblConfig_QueueRowChangeEventHandler tblConfig_QueueRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtblConfig_QueueRow(tblConfig_QueueRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow AddtblConfig_QueueRow(System.Guid Pkey, string Name, string Reporting, System.DateTime Last_Modified, int Short_Abd, int Short_Talk, int Service_Level, string Dialable, bool Auto_Programmed, short ServiceLevelGoalPercentage, tblEnterpriseConfig_NodeRow parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint, tblConfig_ScheduleRow parenttblConfig_ScheduleRowBytblConfig_Schedule_tblConfig_Queue_fk_constraint, bool GenerateRealTimeStatsDuringBusHoursOnly, int Priority, bool Interflow, int InterflowTimeSeconds, string InterflowDirectoryNumber, bool AllowOverflowToInterflowBeforeTimeOut, string UnavailableAnswerPointDirectoryNumber, bool RealTimeEventsEnabled, bool ExistsOnPBX, string LastModifiedIdentity, bool InterflowEnabled, bool isActive, bool IsRealTime, System.DateTime CreatedOn, string CreatedBy, System.DateTime ModifiedOn, string ModifiedBy, bool IsEnabledForMitai, bool IncludeWorkTimer, bool IsClassificationCodeMandatory, int WrapUpTimerValue, bool IsWrapUpTimeEnabled, bool ClassificationCodeCancelsWorkTimer, System.Guid CreatedByClientId, System.Guid ModifiedByClientId, tblConfig_QueueRow parenttblConfig_QueueRowBytblConfig_Queue_tblConfig_Queue_fk_constraint, System.Guid FKCallbackQueueCondition, bool EnableQueueForWebCallbacks, string CallbackQueueConditionData, tblConfig_VWM_SubroutineRow parenttblConfig_VWM_SubroutineRowBytblConfig_VWM_Subroutine_tblConfig_Queue_fk_constraint, System.Guid FKInQueueRoutingWorkflow, bool EnableQueueControl, System.Guid FKQueueControlPlan, System.Guid FKQueueControlSchedule, int QueueType, bool IsReseizeTimeEnabled, int ReseizeTimerValue, tblConfig_VWM_CallflowRow parenttblConfig_VWM_CallflowRowBytblConfig_VWM_Callflow_tblConfig_Queue_fk_constraint, tblConfig_PlayListRow parenttblConfig_PlayListRowBytblConfig_PlayList_tblConfig_Queue_fk_constraint, tblConfig_VWM_CallflowRow parenttblConfig_VWM_CallflowRowBytblConfig_VWM_Callflow_tblConfig_Queue1_fk_constraint, bool IsAgentAutoAnswerEnabled, System.Guid FKHPiQWorkflow) {
                tblConfig_QueueRow rowtblConfig_QueueRow = ((tblConfig_QueueRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Pkey,
                        Name,
                        Reporting,
                        Last_Modified,
                        Short_Abd,
                        Short_Talk,
                        Service_Level,
                        Dialable,
                        Auto_Programmed,
                        ServiceLevelGoalPercentage,
                        null,
                        null,
                        GenerateRealTimeStatsDuringBusHoursOnly,
                        Priority,
                        Interflow,
                        InterflowTimeSeconds,
                        InterflowDirectoryNumber,
                        AllowOverflowToInterflowBeforeTimeOut,
                        UnavailableAnswerPointDirectoryNumber,
                        RealTimeEventsEnabled,
                        ExistsOnPBX,
                        LastModifiedIdentity,
                        InterflowEnabled,
                        isActive,
                        IsRealTime,
                        CreatedOn,
                        CreatedBy,
                        ModifiedOn,
                        ModifiedBy,
                        IsEnabledForMitai,
                        IncludeWorkTimer,
                        IsClassificationCodeMandatory,
                        WrapUpTimerValue,
                        IsWrapUpTimeEnabled,
                        ClassificationCodeCancelsWorkTimer,
                        CreatedByClientId,
                        ModifiedByClientId,
                        null,
                        FKCallbackQueueCondition,
                        EnableQueueForWebCallbacks,
                        CallbackQueueConditionData,
                        null,
                        FKInQueueRoutingWorkflow,
                        EnableQueueControl,
                        FKQueueControlPlan,
                        FKQueueControlSchedule,
                        QueueType,
                        IsReseizeTimeEnabled,
                        ReseizeTimerValue,
                        null,
                        null,
                        null,
                        IsAgentAutoAnswerEnabled,
                        FKHPiQWorkflow};
                if ((parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint != null)) {
                    columnValuesArray[10] = parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint[0];
                }
                if ((parenttblConfig_ScheduleRowBytblConfig_Schedule_tblConfig_Queue_fk_constraint != null)) {
                    columnValuesArray[11] = parenttblConfig_ScheduleRowBytblConfig_Schedule_tblConfig_Queue_fk_constraint[0];
                }
                if ((parenttblConfig_QueueRowBytblConfig_Queue_tblConfig_Queue_fk_constraint != null)) {
                    columnValuesArray[37] = parenttblConfig_QueueRowBytblConfig_Queue_tblConfig_Queue_fk_constraint[0];
                }
                if ((parenttblConfig_VWM_SubroutineRowBytblConfig_VWM_Subroutine_tblConfig_Queue_fk_constraint != null)) {
                    columnValuesArray[41] = parenttblConfig_VWM_SubroutineRowBytblConfig_VWM_Subroutine_tblConfig_Queue_fk_constraint[0];
                }
                if ((parenttblConfig_VWM_CallflowRowBytblConfig_VWM_Callflow_tblConfig_Queue_fk_constraint != null)) {
                    columnValuesArray[49] = parenttblConfig_VWM_CallflowRowBytblConfig_VWM_Callflow_tblConfig_Queue_fk_constraint[0];
                }
                if ((parenttblConfig_PlayListRowBytblConfig_PlayList_tblConfig_Queue_fk_constraint != null)) {
                    columnValuesArray[50] = parenttblConfig_PlayListRowBytblConfig_PlayList_tblConfig_Queue_fk_constraint[0];
                }
                if ((parenttblConfig_VWM_CallflowRowBytblConfig_VWM_Callflow_tblConfig_Queue1_fk_constraint != null)) {
                    columnValuesArray[51] = parenttblConfig_VWM_CallflowRowBytblConfig_VWM_Callflow_tblConfig_Queue1_fk_constraint[0];
                }
                rowtblConfig_QueueRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtblConfig_QueueRow);
                return rowtblConfig_QueueRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow FindByPkey(System.Guid Pkey) {
                return ((tblConfig_QueueRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tblConfig_QueueDataTable cln = ((tblConfig_QueueDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new tblConfig_QueueDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnName = base.Columns["Name"];
                this.columnReporting = base.Columns["Reporting"];
                this.columnLast_Modified = base.Columns["Last_Modified"];
                this.columnShort_Abd = base.Columns["Short_Abd"];
                this.columnShort_Talk = base.Columns["Short_Talk"];
                this.columnService_Level = base.Columns["Service_Level"];
                this.columnDialable = base.Columns["Dialable"];
                this.columnAuto_Programmed = base.Columns["Auto_Programmed"];
                this.columnServiceLevelGoalPercentage = base.Columns["ServiceLevelGoalPercentage"];
                this.columnFKNode = base.Columns["FKNode"];
                this.columnFKBusinessHourProfileForRealTimeAndReporting = base.Columns["FKBusinessHourProfileForRealTimeAndReporting"];
                this.columnGenerateRealTimeStatsDuringBusHoursOnly = base.Columns["GenerateRealTimeStatsDuringBusHoursOnly"];
                this.columnPriority = base.Columns["Priority"];
                this.columnInterflow = base.Columns["Interflow"];
                this.columnInterflowTimeSeconds = base.Columns["InterflowTimeSeconds"];
                this.columnInterflowDirectoryNumber = base.Columns["InterflowDirectoryNumber"];
                this.columnAllowOverflowToInterflowBeforeTimeOut = base.Columns["AllowOverflowToInterflowBeforeTimeOut"];
                this.columnUnavailableAnswerPointDirectoryNumber = base.Columns["UnavailableAnswerPointDirectoryNumber"];
                this.columnRealTimeEventsEnabled = base.Columns["RealTimeEventsEnabled"];
                this.columnExistsOnPBX = base.Columns["ExistsOnPBX"];
                this.columnLastModifiedIdentity = base.Columns["LastModifiedIdentity"];
                this.columnInterflowEnabled = base.Columns["InterflowEnabled"];
                this.columnisActive = base.Columns["isActive"];
                this.columnIsRealTime = base.Columns["IsRealTime"];
                this.columnCreatedOn = base.Columns["CreatedOn"];
                this.columnCreatedBy = base.Columns["CreatedBy"];
                this.columnModifiedOn = base.Columns["ModifiedOn"];
                this.columnModifiedBy = base.Columns["ModifiedBy"];
                this.columnIsEnabledForMitai = base.Columns["IsEnabledForMitai"];
                this.columnIncludeWorkTimer = base.Columns["IncludeWorkTimer"];
                this.columnIsClassificationCodeMandatory = base.Columns["IsClassificationCodeMandatory"];
                this.columnWrapUpTimerValue = base.Columns["WrapUpTimerValue"];
                this.columnIsWrapUpTimeEnabled = base.Columns["IsWrapUpTimeEnabled"];
                this.columnClassificationCodeCancelsWorkTimer = base.Columns["ClassificationCodeCancelsWorkTimer"];
                this.columnCreatedByClientId = base.Columns["CreatedByClientId"];
                this.columnModifiedByClientId = base.Columns["ModifiedByClientId"];
                this.columnFKQueueDestinationAbandon = base.Columns["FKQueueDestinationAbandon"];
                this.columnFKCallbackQueueCondition = base.Columns["FKCallbackQueueCondition"];
                this.columnEnableQueueForWebCallbacks = base.Columns["EnableQueueForWebCallbacks"];
                this.columnCallbackQueueConditionData = base.Columns["CallbackQueueConditionData"];
                this.columnFKOutboundCallbackWorkflowAbandon = base.Columns["FKOutboundCallbackWorkflowAbandon"];
                this.columnFKInQueueRoutingWorkflow = base.Columns["FKInQueueRoutingWorkflow"];
                this.columnEnableQueueControl = base.Columns["EnableQueueControl"];
                this.columnFKQueueControlPlan = base.Columns["FKQueueControlPlan"];
                this.columnFKQueueControlSchedule = base.Columns["FKQueueControlSchedule"];
                this.columnQueueType = base.Columns["QueueType"];
                this.columnIsReseizeTimeEnabled = base.Columns["IsReseizeTimeEnabled"];
                this.columnReseizeTimerValue = base.Columns["ReseizeTimerValue"];
                this.columnFKAgentWorkflow = base.Columns["FKAgentWorkflow"];
                this.columnFKMusicOnHoldPlaylist = base.Columns["FKMusicOnHoldPlaylist"];
                this.columnFKMediaWorkflow = base.Columns["FKMediaWorkflow"];
                this.columnIsAgentAutoAnswerEnabled = base.Columns["IsAgentAutoAnswerEnabled"];
                this.columnFKHPiQWorkflow = base.Columns["FKHPiQWorkflow"];
            }
        }
    }
}
#pragma warning restore 1591
