namespace jaltaRen.Application.Data.Configuration {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class tblConfig_QueueDataTable : global::System.Data.TypedTableBase<tblConfig_QueueRow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow AddtblConfig_QueueRow(
                        System.Guid Pkey, 
                        string Name, 
                        string Reporting, 
                        System.DateTime Last_Modified, 
                        int Short_Abd, 
                        int Short_Talk, 
                        int Service_Level, 
                        string Dialable, 
                        bool Auto_Programmed, 
                        short ServiceLevelGoalPercentage, 
                        tblEnterpriseConfig_NodeRow parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint, 
                        tblConfig_ScheduleRow parenttblConfig_ScheduleRowBytblConfig_Schedule_tblConfig_Queue_fk_constraint, 
                        bool GenerateRealTimeStatsDuringBusHoursOnly, 
                        int Priority, 
                        bool Interflow, 
                        int InterflowTimeSeconds, 
                        string InterflowDirectoryNumber, 
                        bool AllowOverflowToInterflowBeforeTimeOut, 
                        string UnavailableAnswerPointDirectoryNumber, 
                        bool RealTimeEventsEnabled, 
                        bool ExistsOnPBX, 
                        string LastModifiedIdentity, 
                        bool InterflowEnabled, 
                        bool isActive, 
                        bool IsRealTime, 
                        System.DateTime CreatedOn, 
                        string CreatedBy, 
                        System.DateTime ModifiedOn, 
                        string ModifiedBy, 
                        bool IsEnabledForMitai, 
                        bool IncludeWorkTimer, 
                        bool IsClassificationCodeMandatory, 
                        int WrapUpTimerValue, 
                        bool IsWrapUpTimeEnabled, 
                        bool ClassificationCodeCancelsWorkTimer, 
                        System.Guid CreatedByClientId, 
                        System.Guid ModifiedByClientId, 
                        tblConfig_QueueRow parenttblConfig_QueueRowBytblConfig_Queue_tblConfig_Queue_fk_constraint, 
                        System.Guid FKCallbackQueueCondition, 
                        bool EnableQueueForWebCallbacks, 
                        string CallbackQueueConditionData, 
                        tblConfig_VWM_SubroutineRow parenttblConfig_VWM_SubroutineRowBytblConfig_VWM_Subroutine_tblConfig_Queue_fk_constraint, 
                        System.Guid FKInQueueRoutingWorkflow, 
                        bool EnableQueueControl, 
                        System.Guid FKQueueControlPlan, 
                        System.Guid FKQueueControlSchedule, 
                        int QueueType, 
                        bool IsReseizeTimeEnabled, 
                        int ReseizeTimerValue, 
                        tblConfig_VWM_CallflowRow parenttblConfig_VWM_CallflowRowBytblConfig_VWM_Callflow_tblConfig_Queue_fk_constraint, 
                        tblConfig_PlayListRow parenttblConfig_PlayListRowBytblConfig_PlayList_tblConfig_Queue_fk_constraint, 
                        tblConfig_VWM_CallflowRow parenttblConfig_VWM_CallflowRowBytblConfig_VWM_Callflow_tblConfig_Queue1_fk_constraint, 
                        bool IsAgentAutoAnswerEnabled, 
                        System.Guid FKHPiQWorkflow) {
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
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnReporting = new global::System.Data.DataColumn("Reporting", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReporting);
                this.columnLast_Modified = new global::System.Data.DataColumn("Last_Modified", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLast_Modified);
                this.columnShort_Abd = new global::System.Data.DataColumn("Short_Abd", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShort_Abd);
                this.columnShort_Talk = new global::System.Data.DataColumn("Short_Talk", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShort_Talk);
                this.columnService_Level = new global::System.Data.DataColumn("Service_Level", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnService_Level);
                this.columnDialable = new global::System.Data.DataColumn("Dialable", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDialable);
                this.columnAuto_Programmed = new global::System.Data.DataColumn("Auto_Programmed", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAuto_Programmed);
                this.columnServiceLevelGoalPercentage = new global::System.Data.DataColumn("ServiceLevelGoalPercentage", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnServiceLevelGoalPercentage);
                this.columnFKNode = new global::System.Data.DataColumn("FKNode", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKNode);
                this.columnFKBusinessHourProfileForRealTimeAndReporting = new global::System.Data.DataColumn("FKBusinessHourProfileForRealTimeAndReporting", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKBusinessHourProfileForRealTimeAndReporting);
                this.columnGenerateRealTimeStatsDuringBusHoursOnly = new global::System.Data.DataColumn("GenerateRealTimeStatsDuringBusHoursOnly", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGenerateRealTimeStatsDuringBusHoursOnly);
                this.columnPriority = new global::System.Data.DataColumn("Priority", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPriority);
                this.columnInterflow = new global::System.Data.DataColumn("Interflow", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInterflow);
                this.columnInterflowTimeSeconds = new global::System.Data.DataColumn("InterflowTimeSeconds", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInterflowTimeSeconds);
                this.columnInterflowDirectoryNumber = new global::System.Data.DataColumn("InterflowDirectoryNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInterflowDirectoryNumber);
                this.columnAllowOverflowToInterflowBeforeTimeOut = new global::System.Data.DataColumn("AllowOverflowToInterflowBeforeTimeOut", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAllowOverflowToInterflowBeforeTimeOut);
                this.columnUnavailableAnswerPointDirectoryNumber = new global::System.Data.DataColumn("UnavailableAnswerPointDirectoryNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUnavailableAnswerPointDirectoryNumber);
                this.columnRealTimeEventsEnabled = new global::System.Data.DataColumn("RealTimeEventsEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRealTimeEventsEnabled);
                this.columnExistsOnPBX = new global::System.Data.DataColumn("ExistsOnPBX", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExistsOnPBX);
                this.columnLastModifiedIdentity = new global::System.Data.DataColumn("LastModifiedIdentity", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastModifiedIdentity);
                this.columnInterflowEnabled = new global::System.Data.DataColumn("InterflowEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInterflowEnabled);
                this.columnisActive = new global::System.Data.DataColumn("isActive", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnisActive);
                this.columnIsRealTime = new global::System.Data.DataColumn("IsRealTime", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsRealTime);
                this.columnCreatedOn = new global::System.Data.DataColumn("CreatedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedOn);
                this.columnCreatedBy = new global::System.Data.DataColumn("CreatedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedBy);
                this.columnModifiedOn = new global::System.Data.DataColumn("ModifiedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedOn);
                this.columnModifiedBy = new global::System.Data.DataColumn("ModifiedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedBy);
                this.columnIsEnabledForMitai = new global::System.Data.DataColumn("IsEnabledForMitai", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsEnabledForMitai);
                this.columnIncludeWorkTimer = new global::System.Data.DataColumn("IncludeWorkTimer", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIncludeWorkTimer);
                this.columnIsClassificationCodeMandatory = new global::System.Data.DataColumn("IsClassificationCodeMandatory", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsClassificationCodeMandatory);
                this.columnWrapUpTimerValue = new global::System.Data.DataColumn("WrapUpTimerValue", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWrapUpTimerValue);
                this.columnIsWrapUpTimeEnabled = new global::System.Data.DataColumn("IsWrapUpTimeEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsWrapUpTimeEnabled);
                this.columnClassificationCodeCancelsWorkTimer = new global::System.Data.DataColumn("ClassificationCodeCancelsWorkTimer", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnClassificationCodeCancelsWorkTimer);
                this.columnCreatedByClientId = new global::System.Data.DataColumn("CreatedByClientId", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedByClientId);
                this.columnModifiedByClientId = new global::System.Data.DataColumn("ModifiedByClientId", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedByClientId);
                this.columnFKQueueDestinationAbandon = new global::System.Data.DataColumn("FKQueueDestinationAbandon", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKQueueDestinationAbandon);
                this.columnFKCallbackQueueCondition = new global::System.Data.DataColumn("FKCallbackQueueCondition", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKCallbackQueueCondition);
                this.columnEnableQueueForWebCallbacks = new global::System.Data.DataColumn("EnableQueueForWebCallbacks", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEnableQueueForWebCallbacks);
                this.columnCallbackQueueConditionData = new global::System.Data.DataColumn("CallbackQueueConditionData", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCallbackQueueConditionData);
                this.columnFKOutboundCallbackWorkflowAbandon = new global::System.Data.DataColumn("FKOutboundCallbackWorkflowAbandon", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKOutboundCallbackWorkflowAbandon);
                this.columnFKInQueueRoutingWorkflow = new global::System.Data.DataColumn("FKInQueueRoutingWorkflow", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKInQueueRoutingWorkflow);
                this.columnEnableQueueControl = new global::System.Data.DataColumn("EnableQueueControl", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEnableQueueControl);
                this.columnFKQueueControlPlan = new global::System.Data.DataColumn("FKQueueControlPlan", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKQueueControlPlan);
                this.columnFKQueueControlSchedule = new global::System.Data.DataColumn("FKQueueControlSchedule", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKQueueControlSchedule);
                this.columnQueueType = new global::System.Data.DataColumn("QueueType", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQueueType);
                this.columnIsReseizeTimeEnabled = new global::System.Data.DataColumn("IsReseizeTimeEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsReseizeTimeEnabled);
                this.columnReseizeTimerValue = new global::System.Data.DataColumn("ReseizeTimerValue", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReseizeTimerValue);
                this.columnFKAgentWorkflow = new global::System.Data.DataColumn("FKAgentWorkflow", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKAgentWorkflow);
                this.columnFKMusicOnHoldPlaylist = new global::System.Data.DataColumn("FKMusicOnHoldPlaylist", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKMusicOnHoldPlaylist);
                this.columnFKMediaWorkflow = new global::System.Data.DataColumn("FKMediaWorkflow", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKMediaWorkflow);
                this.columnIsAgentAutoAnswerEnabled = new global::System.Data.DataColumn("IsAgentAutoAnswerEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsAgentAutoAnswerEnabled);
                this.columnFKHPiQWorkflow = new global::System.Data.DataColumn("FKHPiQWorkflow", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKHPiQWorkflow);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("tblConfig_Queue_pk_constraint", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnName.AllowDBNull = false;
                this.columnName.DefaultValue = "";
                this.columnReporting.AllowDBNull = false;
                this.columnReporting.DefaultValue = "";
                this.columnLast_Modified.AllowDBNull = false;
                this.columnShort_Abd.AllowDBNull = false;
                this.columnShort_Abd.DefaultValue = 0;
                this.columnShort_Talk.AllowDBNull = false;
                this.columnService_Level.AllowDBNull = false;
                this.columnAuto_Programmed.AllowDBNull = false;
                this.columnAuto_Programmed.DefaultValue = false;
                this.columnServiceLevelGoalPercentage.AllowDBNull = false;
                this.columnServiceLevelGoalPercentage.DefaultValue = ((short)(80));
                this.columnFKNode.AllowDBNull = false;
                this.columnGenerateRealTimeStatsDuringBusHoursOnly.AllowDBNull = false;
                this.columnGenerateRealTimeStatsDuringBusHoursOnly.DefaultValue = false;
                this.columnPriority.AllowDBNull = false;
                this.columnPriority.DefaultValue = 1;
                this.columnInterflow.AllowDBNull = false;
                this.columnInterflow.DefaultValue = false;
                this.columnInterflowTimeSeconds.AllowDBNull = false;
                this.columnInterflowTimeSeconds.DefaultValue = 0;
                this.columnAllowOverflowToInterflowBeforeTimeOut.AllowDBNull = false;
                this.columnAllowOverflowToInterflowBeforeTimeOut.DefaultValue = false;
                this.columnRealTimeEventsEnabled.AllowDBNull = false;
                this.columnRealTimeEventsEnabled.DefaultValue = true;
                this.columnExistsOnPBX.AllowDBNull = false;
                this.columnExistsOnPBX.DefaultValue = false;
                this.columnInterflowEnabled.AllowDBNull = false;
                this.columnInterflowEnabled.DefaultValue = false;
                this.columnisActive.AllowDBNull = false;
                this.columnisActive.DefaultValue = true;
                this.columnIsRealTime.AllowDBNull = false;
                this.columnIsRealTime.DefaultValue = true;
                this.columnCreatedOn.AllowDBNull = false;
                this.columnModifiedOn.AllowDBNull = false;
                this.columnIsEnabledForMitai.AllowDBNull = false;
                this.columnIsEnabledForMitai.DefaultValue = true;
                this.columnIncludeWorkTimer.AllowDBNull = false;
                this.columnIncludeWorkTimer.DefaultValue = false;
                this.columnIsClassificationCodeMandatory.AllowDBNull = false;
                this.columnIsClassificationCodeMandatory.DefaultValue = false;
                this.columnWrapUpTimerValue.AllowDBNull = false;
                this.columnWrapUpTimerValue.DefaultValue = 300;
                this.columnIsWrapUpTimeEnabled.AllowDBNull = false;
                this.columnIsWrapUpTimeEnabled.DefaultValue = false;
                this.columnClassificationCodeCancelsWorkTimer.AllowDBNull = false;
                this.columnClassificationCodeCancelsWorkTimer.DefaultValue = false;
                this.columnEnableQueueForWebCallbacks.AllowDBNull = false;
                this.columnEnableQueueForWebCallbacks.DefaultValue = false;
                this.columnEnableQueueControl.AllowDBNull = false;
                this.columnEnableQueueControl.DefaultValue = false;
                this.columnQueueType.AllowDBNull = false;
                this.columnQueueType.DefaultValue = 0;
                this.columnIsReseizeTimeEnabled.AllowDBNull = false;
                this.columnIsReseizeTimeEnabled.DefaultValue = true;
                this.columnReseizeTimerValue.AllowDBNull = false;
                this.columnReseizeTimerValue.DefaultValue = 120;
                this.columnIsAgentAutoAnswerEnabled.AllowDBNull = false;
                this.columnIsAgentAutoAnswerEnabled.DefaultValue = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow NewtblConfig_QueueRow() {
                return ((tblConfig_QueueRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblConfig_QueueRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tblConfig_QueueRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tblConfig_QueueRowChanged != null)) {
                    this.tblConfig_QueueRowChanged(this, new tblConfig_QueueRowChangeEvent(((tblConfig_QueueRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tblConfig_QueueRowChanging != null)) {
                    this.tblConfig_QueueRowChanging(this, new tblConfig_QueueRowChangeEvent(((tblConfig_QueueRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tblConfig_QueueRowDeleted != null)) {
                    this.tblConfig_QueueRowDeleted(this, new tblConfig_QueueRowChangeEvent(((tblConfig_QueueRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tblConfig_QueueRowDeleting != null)) {
                    this.tblConfig_QueueRowDeleting(this, new tblConfig_QueueRowChangeEvent(((tblConfig_QueueRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovetblConfig_QueueRow(tblConfig_QueueRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}
