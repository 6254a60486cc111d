namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    public partial class DSYourSite : global::System.Data.DataSet {
        public partial class tblConfig_VWM_CallbackPlanDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKRequestPhoneNumberPromptCallerColumn {
                get {
                    return this.columnFKRequestPhoneNumberPromptCaller;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKSubmitNumberPromptCallerColumn {
                get {
                    return this.columnFKSubmitNumberPromptCaller;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKInvalidNumberPromptCallerColumn {
                get {
                    return this.columnFKInvalidNumberPromptCaller;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKConfirmRecordPromptCallerColumn {
                get {
                    return this.columnFKConfirmRecordPromptCaller;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKRecordMessagePromptCallerColumn {
                get {
                    return this.columnFKRecordMessagePromptCaller;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RecordingTimeoutCallerColumn {
                get {
                    return this.columnRecordingTimeoutCaller;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKPreferredTimePromptCallerColumn {
                get {
                    return this.columnFKPreferredTimePromptCaller;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKSubmittedConfirmationPromptCallerColumn {
                get {
                    return this.columnFKSubmittedConfirmationPromptCaller;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKCancelConfirmationPromptCallerColumn {
                get {
                    return this.columnFKCancelConfirmationPromptCaller;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKScheduleRoutingColumn {
                get {
                    return this.columnFKScheduleRouting;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKClientGreetingPromptAgentColumn {
                get {
                    return this.columnFKClientGreetingPromptAgent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKClientFailurePromptAgentColumn {
                get {
                    return this.columnFKClientFailurePromptAgent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKInstructionPromptAgentColumn {
                get {
                    return this.columnFKInstructionPromptAgent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKGreetingPromptAgentColumn {
                get {
                    return this.columnFKGreetingPromptAgent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKPreConnectPromptAgentColumn {
                get {
                    return this.columnFKPreConnectPromptAgent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKConnectionPromptAgentColumn {
                get {
                    return this.columnFKConnectionPromptAgent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKRequeuePromptAgentColumn {
                get {
                    return this.columnFKRequeuePromptAgent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKRejectedPromptAgentColumn {
                get {
                    return this.columnFKRejectedPromptAgent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CallersMessageDigitAgentColumn {
                get {
                    return this.columnCallersMessageDigitAgent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ConnectPhoneNumberDigitAgentColumn {
                get {
                    return this.columnConnectPhoneNumberDigitAgent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RequeueCallbackDigitAgentColumn {
                get {
                    return this.columnRequeueCallbackDigitAgent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RejectCallbackDigitAgentColumn {
                get {
                    return this.columnRejectCallbackDigitAgent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReplayInstructionDigitAgentColumn {
                get {
                    return this.columnReplayInstructionDigitAgent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TerminatingDigitCallerColumn {
                get {
                    return this.columnTerminatingDigitCaller;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RetainCallersPositionInQueueRoutingColumn {
                get {
                    return this.columnRetainCallersPositionInQueueRouting;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OnReqeueRetainDateStampRoutingColumn {
                get {
                    return this.columnOnReqeueRetainDateStampRouting;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NumberAttemptToContactClientRoutingColumn {
                get {
                    return this.columnNumberAttemptToContactClientRouting;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RetryIntervalAttemptsInMinutesRoutingColumn {
                get {
                    return this.columnRetryIntervalAttemptsInMinutesRouting;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NoAnswerTimeoutAgentColumn {
                get {
                    return this.columnNoAnswerTimeoutAgent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ExclusionPhoneNumberListCallerColumn {
                get {
                    return this.columnExclusionPhoneNumberListCaller;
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
            public global::System.Data.DataColumn NoAnswerTimeoutClientColumn {
                get {
                    return this.columnNoAnswerTimeoutClient;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CallbackTypeColumn {
                get {
                    return this.columnCallbackType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CallbackTimeExpiryDurationColumn {
                get {
                    return this.columnCallbackTimeExpiryDuration;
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
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_CallbackPlanRow this[int index] {
                get {
                    return ((tblConfig_VWM_CallbackPlanRow)(this.Rows[index]));
                }
            }
            
            public event tblConfig_VWM_CallbackPlanRowChangeEventHandler tblConfig_VWM_CallbackPlanRowChanging {
                add {
                    this.bbj += value;
                }
                remove {
                    this.bbj -= value;
                }
            }
            
            public event tblConfig_VWM_CallbackPlanRowChangeEventHandler tblConfig_VWM_CallbackPlanRowChanged {
                add {
                    this.bbk += value;
                }
                remove {
                    this.bbk -= value;
                }
            }

            public event tblConfig_VWM_CallbackPlanRowChangeEventHandler tblConfig_VWM_CallbackPlanRowDeleting {
                add {
                    this.bbl += value;
                }
                remove {
                    this.bbl -= value;
                }
            }
            
            public event tblConfig_VWM_CallbackPlanRowChangeEventHandler tblConfig_VWM_CallbackPlanRowDeleted {
                add {
                    this.bbm += value;
                }
                remove {
                    this.bbm -= value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtblConfig_VWM_CallbackPlanRow(tblConfig_VWM_CallbackPlanRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_CallbackPlanRow AddtblConfig_VWM_CallbackPlanRow(System.Guid Pkey, string Name, int MinNumberDigitExternalCallbacksCaller, int MinNumberDigitInternalCallbacksCaller, int DateFormatTypeCaller, int TimeFormatTypeCaller, tblConfig_VWM_PromptsRow parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan4_fk_constraint, tblConfig_VWM_PromptsRow parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan5_fk_constraint, tblConfig_VWM_PromptsRow parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan2_fk_constraint, tblConfig_VWM_PromptsRow parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan14_fk_constraint, tblConfig_VWM_PromptsRow parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan3_fk_constraint, long RecordingTimeoutCaller, tblConfig_VWM_PromptsRow parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan10_fk_constraint, tblConfig_VWM_PromptsRow parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan6_fk_constraint, tblConfig_VWM_PromptsRow parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan11_fk_constraint, tblConfig_ScheduleRow parenttblConfig_ScheduleRowBytblConfig_Schedule_tblConfig_VWM_CallbackPlan_fk_constraint, tblConfig_VWM_PromptsRow parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan13_fk_constraint, tblConfig_VWM_PromptsRow parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan12_fk_constraint, tblConfig_VWM_PromptsRow parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan7_fk_constraint, tblConfig_VWM_PromptsRow parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan1_fk_constraint, tblConfig_VWM_PromptsRow parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan15_fk_constraint, tblConfig_VWM_PromptsRow parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan_fk_constraint, tblConfig_VWM_PromptsRow parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan9_fk_constraint, tblConfig_VWM_PromptsRow parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan8_fk_constraint, int CallersMessageDigitAgent, int ConnectPhoneNumberDigitAgent, int RequeueCallbackDigitAgent, int RejectCallbackDigitAgent, int ReplayInstructionDigitAgent, string TerminatingDigitCaller, bool RetainCallersPositionInQueueRouting, bool OnReqeueRetainDateStampRouting, int NumberAttemptToContactClientRouting, long RetryIntervalAttemptsInMinutesRouting, long NoAnswerTimeoutAgent, string ExclusionPhoneNumberListCaller, System.DateTime CreatedOn, string CreatedBy, System.DateTime ModifiedOn, string ModifiedBy, long NoAnswerTimeoutClient, int CallbackType, long CallbackTimeExpiryDuration, System.Guid CreatedByClientId, System.Guid ModifiedByClientId) {
                tblConfig_VWM_CallbackPlanRow rowtblConfig_VWM_CallbackPlanRow = ((tblConfig_VWM_CallbackPlanRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Pkey,
                        Name,
                        MinNumberDigitExternalCallbacksCaller,
                        MinNumberDigitInternalCallbacksCaller,
                        DateFormatTypeCaller,
                        TimeFormatTypeCaller,
                        null,
                        null,
                        null,
                        null,
                        null,
                        RecordingTimeoutCaller,
                        null,
                        null,
                        null,
                        null,
                        null,
                        null,
                        null,
                        null,
                        null,
                        null,
                        null,
                        null,
                        CallersMessageDigitAgent,
                        ConnectPhoneNumberDigitAgent,
                        RequeueCallbackDigitAgent,
                        RejectCallbackDigitAgent,
                        ReplayInstructionDigitAgent,
                        TerminatingDigitCaller,
                        RetainCallersPositionInQueueRouting,
                        OnReqeueRetainDateStampRouting,
                        NumberAttemptToContactClientRouting,
                        RetryIntervalAttemptsInMinutesRouting,
                        NoAnswerTimeoutAgent,
                        ExclusionPhoneNumberListCaller,
                        CreatedOn,
                        CreatedBy,
                        ModifiedOn,
                        ModifiedBy,
                        NoAnswerTimeoutClient,
                        CallbackType,
                        CallbackTimeExpiryDuration,
                        CreatedByClientId,
                        ModifiedByClientId};
                if ((parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan4_fk_constraint != null)) {
                    columnValuesArray[6] = parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan4_fk_constraint[0];
                }
                if ((parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan5_fk_constraint != null)) {
                    columnValuesArray[7] = parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan5_fk_constraint[0];
                }
                if ((parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan2_fk_constraint != null)) {
                    columnValuesArray[8] = parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan2_fk_constraint[0];
                }
                if ((parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan14_fk_constraint != null)) {
                    columnValuesArray[9] = parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan14_fk_constraint[0];
                }
                if ((parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan3_fk_constraint != null)) {
                    columnValuesArray[10] = parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan3_fk_constraint[0];
                }
                if ((parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan10_fk_constraint != null)) {
                    columnValuesArray[12] = parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan10_fk_constraint[0];
                }
                if ((parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan6_fk_constraint != null)) {
                    columnValuesArray[13] = parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan6_fk_constraint[0];
                }
                if ((parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan11_fk_constraint != null)) {
                    columnValuesArray[14] = parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan11_fk_constraint[0];
                }
                if ((parenttblConfig_ScheduleRowBytblConfig_Schedule_tblConfig_VWM_CallbackPlan_fk_constraint != null)) {
                    columnValuesArray[15] = parenttblConfig_ScheduleRowBytblConfig_Schedule_tblConfig_VWM_CallbackPlan_fk_constraint[0];
                }
                if ((parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan13_fk_constraint != null)) {
                    columnValuesArray[16] = parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan13_fk_constraint[0];
                }
                if ((parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan12_fk_constraint != null)) {
                    columnValuesArray[17] = parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan12_fk_constraint[0];
                }
                if ((parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan7_fk_constraint != null)) {
                    columnValuesArray[18] = parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan7_fk_constraint[0];
                }
                if ((parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan1_fk_constraint != null)) {
                    columnValuesArray[19] = parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan1_fk_constraint[0];
                }
                if ((parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan15_fk_constraint != null)) {
                    columnValuesArray[20] = parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan15_fk_constraint[0];
                }
                if ((parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan_fk_constraint != null)) {
                    columnValuesArray[21] = parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan_fk_constraint[0];
                }
                if ((parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan9_fk_constraint != null)) {
                    columnValuesArray[22] = parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan9_fk_constraint[0];
                }
                if ((parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan8_fk_constraint != null)) {
                    columnValuesArray[23] = parenttblConfig_VWM_PromptsRowBytblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan8_fk_constraint[0];
                }
                rowtblConfig_VWM_CallbackPlanRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtblConfig_VWM_CallbackPlanRow);
                return rowtblConfig_VWM_CallbackPlanRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_CallbackPlanRow FindByPkey(System.Guid Pkey) {
                return ((tblConfig_VWM_CallbackPlanRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tblConfig_VWM_CallbackPlanDataTable cln = ((tblConfig_VWM_CallbackPlanDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new tblConfig_VWM_CallbackPlanDataTable();
            }
        }
    }
}
