namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class tblConfig_Attributes_Mitai_QueueDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn FKScheduleColumn {
                get {
                    return this.columnFKSchedule;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn RealTimeStatsDuringBusinessHoursOnlyColumn {
                get {
                    return this.columnRealTimeStatsDuringBusinessHoursOnly;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn EnableQueueControlColumn {
                get {
                    return this.columnEnableQueueControl;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn FKQueueControlPlanColumn {
                get {
                    return this.columnFKQueueControlPlan;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn FKQueueControlScheduleColumn {
                get {
                    return this.columnFKQueueControlSchedule;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn CreatedOnColumn {
                get {
                    return this.columnCreatedOn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn CreatedByColumn {
                get {
                    return this.columnCreatedBy;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ModifiedOnColumn {
                get {
                    return this.columnModifiedOn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ModifiedByColumn {
                get {
                    return this.columnModifiedBy;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn CreatedByClientIdColumn {
                get {
                    return this.columnCreatedByClientId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ModifiedByClientIdColumn {
                get {
                    return this.columnModifiedByClientId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn RedirectDestinationColumn {
                get {
                    return this.columnRedirectDestination;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Recording1DelayStartTimeColumn {
                get {
                    return this.columnRecording1DelayStartTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Recording1DialableNumberColumn {
                get {
                    return this.columnRecording1DialableNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Recording1InterflowDialingListColumn {
                get {
                    return this.columnRecording1InterflowDialingList;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Recording1ReleaseDigitReceiverAfterRecordingColumn {
                get {
                    return this.columnRecording1ReleaseDigitReceiverAfterRecording;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Recording1EmbeddedMusicSourceColumn {
                get {
                    return this.columnRecording1EmbeddedMusicSource;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Recording1AlternativeDialableColumn {
                get {
                    return this.columnRecording1AlternativeDialable;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Recording2DelayStartTimeColumn {
                get {
                    return this.columnRecording2DelayStartTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Recording2DialableNumberColumn {
                get {
                    return this.columnRecording2DialableNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Recording2InterflowDialingListColumn {
                get {
                    return this.columnRecording2InterflowDialingList;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Recording2ReleaseDigitReceiverAfterRecordingColumn {
                get {
                    return this.columnRecording2ReleaseDigitReceiverAfterRecording;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Recording2EmbeddedMusicSourceColumn {
                get {
                    return this.columnRecording2EmbeddedMusicSource;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Recording2AlternativeDialableColumn {
                get {
                    return this.columnRecording2AlternativeDialable;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Recording3DelayStartTimeColumn {
                get {
                    return this.columnRecording3DelayStartTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Recording3DialableNumberColumn {
                get {
                    return this.columnRecording3DialableNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Recording3InterflowDialingListColumn {
                get {
                    return this.columnRecording3InterflowDialingList;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Recording3ReleaseDigitReceiverAfterRecordingColumn {
                get {
                    return this.columnRecording3ReleaseDigitReceiverAfterRecording;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Recording3EmbeddedMusicSourceColumn {
                get {
                    return this.columnRecording3EmbeddedMusicSource;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Recording3AlternativeDialableColumn {
                get {
                    return this.columnRecording3AlternativeDialable;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Recording4DelayStartTimeColumn {
                get {
                    return this.columnRecording4DelayStartTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Recording4DialableNumberColumn {
                get {
                    return this.columnRecording4DialableNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Recording4InterflowDialingListColumn {
                get {
                    return this.columnRecording4InterflowDialingList;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Recording4ReleaseDigitReceiverAfterRecordingColumn {
                get {
                    return this.columnRecording4ReleaseDigitReceiverAfterRecording;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Recording4EmbeddedMusicSourceColumn {
                get {
                    return this.columnRecording4EmbeddedMusicSource;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn Recording4AlternativeDialableColumn {
                get {
                    return this.columnRecording4AlternativeDialable;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn RepeatRecordingEnabledColumn {
                get {
                    return this.columnRepeatRecordingEnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn RepeatRecordingIntervalColumn {
                get {
                    return this.columnRepeatRecordingInterval;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn DtmfReceiverUnavailableActionColumn {
                get {
                    return this.columnDtmfReceiverUnavailableAction;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn DtmfReceiverUnavailableAnswerPointDialableColumn {
                get {
                    return this.columnDtmfReceiverUnavailableAnswerPointDialable;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_Attributes_Mitai_QueueRow this[int index] {
                get {
                    return ((tblConfig_Attributes_Mitai_QueueRow)(this.Rows[index]));
                }
            }
            
            public event tblConfig_Attributes_Mitai_QueueRowChangeEventHandler tblConfig_Attributes_Mitai_QueueRowChanging {
                add {
                    this.alh += value;
                }
                remove {
                    this.alh -= value;
                }
            }
            
            public event tblConfig_Attributes_Mitai_QueueRowChangeEventHandler tblConfig_Attributes_Mitai_QueueRowChanged {
                add {
                    this.ali += value;
                }
                remove {
                    this.ali -= value;
                }
            }
            
            public event tblConfig_Attributes_Mitai_QueueRowChangeEventHandler tblConfig_Attributes_Mitai_QueueRowDeleting {
                add {
                    this.alj += value;
                }
                remove {
                    this.alj -= value;
                }
            }
            
            public event tblConfig_Attributes_Mitai_QueueRowChangeEventHandler tblConfig_Attributes_Mitai_QueueRowDeleted {
                add {
                    this.alk += value;
                }
                remove {
                    this.alk -= value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void AddtblConfig_Attributes_Mitai_QueueRow(tblConfig_Attributes_Mitai_QueueRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_Attributes_Mitai_QueueRow AddtblConfig_Attributes_Mitai_QueueRow(global::System.Guid Pkey, bool QueueUnavailableOutsideScheduleHours, bool EnableQueueSyncronization, tblConfig_QueueRow parenttblConfig_QueueRowBytblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint, tblConfig_ScheduleRow parenttblConfig_ScheduleRowBytblConfig_Schedule_tblConfig_Attributes_Mitai_Queue_fk_constraint, bool RealTimeStatsDuringBusinessHoursOnly, bool EnableQueueControl, tblConfig_QueueControlPlanRow parenttblConfig_QueueControlPlanRowBytblConfig_QueueControlPlan_tblConfig_Attributes_Mitai_Queue_fk_constraint, tblConfig_ScheduleRow parenttblConfig_ScheduleRowBytblConfig_Schedule_tblConfig_Attributes_Mitai_Queue1_fk_constraint, global::System.DateTime CreatedOn, string CreatedBy, global::System.DateTime ModifiedOn, string ModifiedBy, global::System.Guid CreatedByClientId, global::System.Guid ModifiedByClientId, string RedirectDestination, string Recording1DelayStartTime, string Recording1DialableNumber, int Recording1InterflowDialingList, bool Recording1ReleaseDigitReceiverAfterRecording, int Recording1EmbeddedMusicSource, string Recording1AlternativeDialable, string Recording2DelayStartTime, string Recording2DialableNumber, int Recording2InterflowDialingList, bool Recording2ReleaseDigitReceiverAfterRecording, int Recording2EmbeddedMusicSource, string Recording2AlternativeDialable, string Recording3DelayStartTime, string Recording3DialableNumber, int Recording3InterflowDialingList, bool Recording3ReleaseDigitReceiverAfterRecording, int Recording3EmbeddedMusicSource, string Recording3AlternativeDialable, string Recording4DelayStartTime, string Recording4DialableNumber, int Recording4InterflowDialingList, bool Recording4ReleaseDigitReceiverAfterRecording, int Recording4EmbeddedMusicSource, string Recording4AlternativeDialable, bool RepeatRecordingEnabled, string RepeatRecordingInterval, int DtmfReceiverUnavailableAction, string DtmfReceiverUnavailableAnswerPointDialable) {
                tblConfig_Attributes_Mitai_QueueRow rowtblConfig_Attributes_Mitai_QueueRow = ((tblConfig_Attributes_Mitai_QueueRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Pkey,
                        QueueUnavailableOutsideScheduleHours,
                        EnableQueueSyncronization,
                        null,
                        null,
                        RealTimeStatsDuringBusinessHoursOnly,
                        EnableQueueControl,
                        null,
                        null,
                        CreatedOn,
                        CreatedBy,
                        ModifiedOn,
                        ModifiedBy,
                        CreatedByClientId,
                        ModifiedByClientId,
                        RedirectDestination,
                        Recording1DelayStartTime,
                        Recording1DialableNumber,
                        Recording1InterflowDialingList,
                        Recording1ReleaseDigitReceiverAfterRecording,
                        Recording1EmbeddedMusicSource,
                        Recording1AlternativeDialable,
                        Recording2DelayStartTime,
                        Recording2DialableNumber,
                        Recording2InterflowDialingList,
                        Recording2ReleaseDigitReceiverAfterRecording,
                        Recording2EmbeddedMusicSource,
                        Recording2AlternativeDialable,
                        Recording3DelayStartTime,
                        Recording3DialableNumber,
                        Recording3InterflowDialingList,
                        Recording3ReleaseDigitReceiverAfterRecording,
                        Recording3EmbeddedMusicSource,
                        Recording3AlternativeDialable,
                        Recording4DelayStartTime,
                        Recording4DialableNumber,
                        Recording4InterflowDialingList,
                        Recording4ReleaseDigitReceiverAfterRecording,
                        Recording4EmbeddedMusicSource,
                        Recording4AlternativeDialable,
                        RepeatRecordingEnabled,
                        RepeatRecordingInterval,
                        DtmfReceiverUnavailableAction,
                        DtmfReceiverUnavailableAnswerPointDialable};
                if ((parenttblConfig_QueueRowBytblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint != null)) {
                    columnValuesArray[3] = parenttblConfig_QueueRowBytblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint[0];
                }
                if ((parenttblConfig_ScheduleRowBytblConfig_Schedule_tblConfig_Attributes_Mitai_Queue_fk_constraint != null)) {
                    columnValuesArray[4] = parenttblConfig_ScheduleRowBytblConfig_Schedule_tblConfig_Attributes_Mitai_Queue_fk_constraint[0];
                }
                if ((parenttblConfig_QueueControlPlanRowBytblConfig_QueueControlPlan_tblConfig_Attributes_Mitai_Queue_fk_constraint != null)) {
                    columnValuesArray[7] = parenttblConfig_QueueControlPlanRowBytblConfig_QueueControlPlan_tblConfig_Attributes_Mitai_Queue_fk_constraint[0];
                }
                if ((parenttblConfig_ScheduleRowBytblConfig_Schedule_tblConfig_Attributes_Mitai_Queue1_fk_constraint != null)) {
                    columnValuesArray[8] = parenttblConfig_ScheduleRowBytblConfig_Schedule_tblConfig_Attributes_Mitai_Queue1_fk_constraint[0];
                }
                rowtblConfig_Attributes_Mitai_QueueRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtblConfig_Attributes_Mitai_QueueRow);
                return rowtblConfig_Attributes_Mitai_QueueRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tblConfig_Attributes_Mitai_QueueRow FindByPkey(global::System.Guid Pkey) {
                return ((tblConfig_Attributes_Mitai_QueueRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public override global::System.Data.DataTable Clone() {
                tblConfig_Attributes_Mitai_QueueDataTable cln = ((tblConfig_Attributes_Mitai_QueueDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new tblConfig_Attributes_Mitai_QueueDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnQueueUnavailableOutsideScheduleHours = base.Columns["QueueUnavailableOutsideScheduleHours"];
                this.columnEnableQueueSyncronization = base.Columns["EnableQueueSyncronization"];
                this.columnFKQueue = base.Columns["FKQueue"];
                this.columnFKSchedule = base.Columns["FKSchedule"];
                this.columnRealTimeStatsDuringBusinessHoursOnly = base.Columns["RealTimeStatsDuringBusinessHoursOnly"];
                this.columnEnableQueueControl = base.Columns["EnableQueueControl"];
                this.columnFKQueueControlPlan = base.Columns["FKQueueControlPlan"];
                this.columnFKQueueControlSchedule = base.Columns["FKQueueControlSchedule"];
                this.columnCreatedOn = base.Columns["CreatedOn"];
                this.columnCreatedBy = base.Columns["CreatedBy"];
                this.columnModifiedOn = base.Columns["ModifiedOn"];
                this.columnModifiedBy = base.Columns["ModifiedBy"];
                this.columnCreatedByClientId = base.Columns["CreatedByClientId"];
                this.columnModifiedByClientId = base.Columns["ModifiedByClientId"];
                this.columnRedirectDestination = base.Columns["RedirectDestination"];
                this.columnRecording1DelayStartTime = base.Columns["Recording1DelayStartTime"];
                this.columnRecording1DialableNumber = base.Columns["Recording1DialableNumber"];
                this.columnRecording1InterflowDialingList = base.Columns["Recording1InterflowDialingList"];
                this.columnRecording1ReleaseDigitReceiverAfterRecording = base.Columns["Recording1ReleaseDigitReceiverAfterRecording"];
                this.columnRecording1EmbeddedMusicSource = base.Columns["Recording1EmbeddedMusicSource"];
                this.columnRecording1AlternativeDialable = base.Columns["Recording1AlternativeDialable"];
                this.columnRecording2DelayStartTime = base.Columns["Recording2DelayStartTime"];
                this.columnRecording2DialableNumber = base.Columns["Recording2DialableNumber"];
                this.columnRecording2InterflowDialingList = base.Columns["Recording2InterflowDialingList"];
                this.columnRecording2ReleaseDigitReceiverAfterRecording = base.Columns["Recording2ReleaseDigitReceiverAfterRecording"];
                this.columnRecording2EmbeddedMusicSource = base.Columns["Recording2EmbeddedMusicSource"];
                this.columnRecording2AlternativeDialable = base.Columns["Recording2AlternativeDialable"];
                this.columnRecording3DelayStartTime = base.Columns["Recording3DelayStartTime"];
                this.columnRecording3DialableNumber = base.Columns["Recording3DialableNumber"];
                this.columnRecording3InterflowDialingList = base.Columns["Recording3InterflowDialingList"];
                this.columnRecording3ReleaseDigitReceiverAfterRecording = base.Columns["Recording3ReleaseDigitReceiverAfterRecording"];
                this.columnRecording3EmbeddedMusicSource = base.Columns["Recording3EmbeddedMusicSource"];
                this.columnRecording3AlternativeDialable = base.Columns["Recording3AlternativeDialable"];
                this.columnRecording4DelayStartTime = base.Columns["Recording4DelayStartTime"];
                this.columnRecording4DialableNumber = base.Columns["Recording4DialableNumber"];
                this.columnRecording4InterflowDialingList = base.Columns["Recording4InterflowDialingList"];
                this.columnRecording4ReleaseDigitReceiverAfterRecording = base.Columns["Recording4ReleaseDigitReceiverAfterRecording"];
                this.columnRecording4EmbeddedMusicSource = base.Columns["Recording4EmbeddedMusicSource"];
                this.columnRecording4AlternativeDialable = base.Columns["Recording4AlternativeDialable"];
                this.columnRepeatRecordingEnabled = base.Columns["RepeatRecordingEnabled"];
                this.columnRepeatRecordingInterval = base.Columns["RepeatRecordingInterval"];
                this.columnDtmfReceiverUnavailableAction = base.Columns["DtmfReceiverUnavailableAction"];
                this.columnDtmfReceiverUnavailableAnswerPointDialable = base.Columns["DtmfReceiverUnavailableAnswerPointDialable"];
            }
        }
    }
}

#pragma warning restore 1591
