#pragma warning disable 1591

namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class tblConfig_Attributes_Mitai_QueueDataTable : global::System.Data.TypedTableBase<tblConfig_Attributes_Mitai_QueueRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording2AlternativeDialableColumn {
                get {
                    return this.columnRecording2AlternativeDialable;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording3DelayStartTimeColumn {
                get {
                    return this.columnRecording3DelayStartTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording3DialableNumberColumn {
                get {
                    return this.columnRecording3DialableNumber;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording3InterflowDialingListColumn {
                get {
                    return this.columnRecording3InterflowDialingList;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording3ReleaseDigitReceiverAfterRecordingColumn {
                get {
                    return this.columnRecording3ReleaseDigitReceiverAfterRecording;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording3EmbeddedMusicSourceColumn {
                get {
                    return this.columnRecording3EmbeddedMusicSource;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording3AlternativeDialableColumn {
                get {
                    return this.columnRecording3AlternativeDialable;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording4DelayStartTimeColumn {
                get {
                    return this.columnRecording4DelayStartTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording4DialableNumberColumn {
                get {
                    return this.columnRecording4DialableNumber;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording4InterflowDialingListColumn {
                get {
                    return this.columnRecording4InterflowDialingList;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording4ReleaseDigitReceiverAfterRecordingColumn {
                get {
                    return this.columnRecording4ReleaseDigitReceiverAfterRecording;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording4EmbeddedMusicSourceColumn {
                get {
                    return this.columnRecording4EmbeddedMusicSource;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording4AlternativeDialableColumn {
                get {
                    return this.columnRecording4AlternativeDialable;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RepeatRecordingEnabledColumn {
                get {
                    return this.columnRepeatRecordingEnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RepeatRecordingIntervalColumn {
                get {
                    return this.columnRepeatRecordingInterval;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DtmfReceiverUnavailableActionColumn {
                get {
                    return this.columnDtmfReceiverUnavailableAction;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DtmfReceiverUnavailableAnswerPointDialableColumn {
                get {
                    return this.columnDtmfReceiverUnavailableAnswerPointDialable;
                }
            }

            #region Count
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            #endregion

            #region tblConfig_Attributes_Mitai_QueueRow
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Mitai_QueueRow this[int index] {
                get {
                    return ((tblConfig_Attributes_Mitai_QueueRow)(this.Rows[index]));
                }
            }
            #endregion

            #region Events
            public event tblConfig_Attributes_Mitai_QueueRowChangeEventHandler tblConfig_Attributes_Mitai_QueueRowChanging;

            public event tblConfig_Attributes_Mitai_QueueRowChangeEventHandler tblConfig_Attributes_Mitai_QueueRowChanged;

            public event tblConfig_Attributes_Mitai_QueueRowChangeEventHandler tblConfig_Attributes_Mitai_QueueRowDeleting;

            public event tblConfig_Attributes_Mitai_QueueRowChangeEventHandler tblConfig_Attributes_Mitai_QueueRowDeleted;
            #endregion

            #region AddtblConfig_Attributes_Mitai_QueueRow
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtblConfig_Attributes_Mitai_QueueRow(tblConfig_Attributes_Mitai_QueueRow row) {
                this.Rows.Add(row);
            }
            #endregion

            #region AddtblConfig_Attributes_Mitai_QueueRow
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Mitai_QueueRow AddtblConfig_Attributes_Mitai_QueueRow(
                        System.Guid Pkey, 
                        bool QueueUnavailableOutsideScheduleHours, 
                        bool EnableQueueSyncronization, 
                        tblConfig_QueueRow parenttblConfig_QueueRowBytblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint, 
                        tblConfig_ScheduleRow parenttblConfig_ScheduleRowBytblConfig_Schedule_tblConfig_Attributes_Mitai_Queue_fk_constraint, 
                        bool RealTimeStatsDuringBusinessHoursOnly, 
                        bool EnableQueueControl, 
                        tblConfig_QueueControlPlanRow parenttblConfig_QueueControlPlanRowBytblConfig_QueueControlPlan_tblConfig_Attributes_Mitai_Queue_fk_constraint, 
                        tblConfig_ScheduleRow parenttblConfig_ScheduleRowBytblConfig_Schedule_tblConfig_Attributes_Mitai_Queue1_fk_constraint, 
                        System.DateTime CreatedOn, 
                        string CreatedBy, 
                        System.DateTime ModifiedOn, 
                        string ModifiedBy, 
                        System.Guid CreatedByClientId, 
                        System.Guid ModifiedByClientId, 
                        string RedirectDestination, 
                        string Recording1DelayStartTime, 
                        string Recording1DialableNumber, 
                        int Recording1InterflowDialingList, 
                        bool Recording1ReleaseDigitReceiverAfterRecording, 
                        int Recording1EmbeddedMusicSource, 
                        string Recording1AlternativeDialable, 
                        string Recording2DelayStartTime,
                        string Recording2DialableNumber, 
                        int Recording2InterflowDialingList, 
                        bool Recording2ReleaseDigitReceiverAfterRecording, 
                        int Recording2EmbeddedMusicSource, 
                        string Recording2AlternativeDialable, 
                        string Recording3DelayStartTime, 
                        string Recording3DialableNumber, 
                        int Recording3InterflowDialingList, 
                        bool Recording3ReleaseDigitReceiverAfterRecording, 
                        int Recording3EmbeddedMusicSource, 
                        string Recording3AlternativeDialable, 
                        string Recording4DelayStartTime, 
                        string Recording4DialableNumber, 
                        int Recording4InterflowDialingList, 
                        bool Recording4ReleaseDigitReceiverAfterRecording, 
                        int Recording4EmbeddedMusicSource, 
                        string Recording4AlternativeDialable, 
                        bool RepeatRecordingEnabled, 
                        string RepeatRecordingInterval, 
                        int DtmfReceiverUnavailableAction, 
                        string DtmfReceiverUnavailableAnswerPointDialable) {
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
            #endregion
            
            #region FindByPkey
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Mitai_QueueRow FindByPkey(System.Guid Pkey) {
                return ((tblConfig_Attributes_Mitai_QueueRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            #endregion

            #region Clone
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tblConfig_Attributes_Mitai_QueueDataTable cln = ((tblConfig_Attributes_Mitai_QueueDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            #endregion
            #region CreateInstance
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new tblConfig_Attributes_Mitai_QueueDataTable();
            }
            #endregion
            #region InitVars
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
            #endregion
            #region InitClass
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {

                #region Pkey
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                #endregion

                #region QueueUnavailableOutsideScheduleHours
                this.columnQueueUnavailableOutsideScheduleHours = new global::System.Data.DataColumn("QueueUnavailableOutsideScheduleHours", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQueueUnavailableOutsideScheduleHours);
                #endregion
                
                #region EnableQueueSyncronization
                this.columnEnableQueueSyncronization = new global::System.Data.DataColumn("EnableQueueSyncronization", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEnableQueueSyncronization);
                #endregion

                #region FKQueue
                this.columnFKQueue = new global::System.Data.DataColumn("FKQueue", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKQueue);
                #endregion

                #region FKSchedule
                this.columnFKSchedule = new global::System.Data.DataColumn("FKSchedule", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKSchedule);
                #endregion

                #region RealTimeStatsDuringBusinessHoursOnly
                this.columnRealTimeStatsDuringBusinessHoursOnly = new global::System.Data.DataColumn("RealTimeStatsDuringBusinessHoursOnly", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRealTimeStatsDuringBusinessHoursOnly);
                #endregion

                #region EnableQueueControl
                this.columnEnableQueueControl = new global::System.Data.DataColumn("EnableQueueControl", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEnableQueueControl);
                #endregion

                #region FKQueueControlPlan
                this.columnFKQueueControlPlan = new global::System.Data.DataColumn("FKQueueControlPlan", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKQueueControlPlan);
                #endregion

                #region FKQueueControlSchedule
                this.columnFKQueueControlSchedule = new global::System.Data.DataColumn("FKQueueControlSchedule", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKQueueControlSchedule);
                #endregion

                #region CreatedOn
                this.columnCreatedOn = new global::System.Data.DataColumn("CreatedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedOn);
                #endregion

                #region CreatedBy
                this.columnCreatedBy = new global::System.Data.DataColumn("CreatedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedBy);
                #endregion

                #region ModifiedOn
                this.columnModifiedOn = new global::System.Data.DataColumn("ModifiedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedOn);
                #endregion

                #region ModifiedBy
                this.columnModifiedBy = new global::System.Data.DataColumn("ModifiedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedBy);
                #endregion

                #region CreatedByClientId
                this.columnCreatedByClientId = new global::System.Data.DataColumn("CreatedByClientId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedByClientId);
                #endregion
                
                #region ModifiedByClientId
                this.columnModifiedByClientId = new global::System.Data.DataColumn("ModifiedByClientId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedByClientId);
                #endregion

                #region RedirectDestination
                this.columnRedirectDestination = new global::System.Data.DataColumn("RedirectDestination", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRedirectDestination);
                #endregion

                #region Recording1DelayStartTime
                this.columnRecording1DelayStartTime = new global::System.Data.DataColumn("Recording1DelayStartTime", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecording1DelayStartTime);
                #endregion

                #region Recording1DialableNumber
                this.columnRecording1DialableNumber = new global::System.Data.DataColumn("Recording1DialableNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecording1DialableNumber);
                #endregion

                #region Recording1InterflowDialingList
                this.columnRecording1InterflowDialingList = new global::System.Data.DataColumn("Recording1InterflowDialingList", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecording1InterflowDialingList);
                #endregion
                
                #region Recording1ReleaseDigitReceiverAfterRecording
                this.columnRecording1ReleaseDigitReceiverAfterRecording = new global::System.Data.DataColumn("Recording1ReleaseDigitReceiverAfterRecording", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecording1ReleaseDigitReceiverAfterRecording);
                #endregion

                #region Recording1EmbeddedMusicSource
                this.columnRecording1EmbeddedMusicSource = new global::System.Data.DataColumn("Recording1EmbeddedMusicSource", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecording1EmbeddedMusicSource);
                #endregion

                #region Recording1AlternativeDialable
                this.columnRecording1AlternativeDialable = new global::System.Data.DataColumn("Recording1AlternativeDialable", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecording1AlternativeDialable);
                #endregion

                #region Recording2DelayStartTime
                this.columnRecording2DelayStartTime = new global::System.Data.DataColumn("Recording2DelayStartTime", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecording2DelayStartTime);
                #endregion

                #region Recording2DialableNumber
                this.columnRecording2DialableNumber = new global::System.Data.DataColumn("Recording2DialableNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecording2DialableNumber);
                #endregion

                #region Recording2InterflowDialingList
                this.columnRecording2InterflowDialingList = new global::System.Data.DataColumn("Recording2InterflowDialingList", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecording2InterflowDialingList);
                #endregion
                
                #region Recording2ReleaseDigitReceiverAfterRecording
                this.columnRecording2ReleaseDigitReceiverAfterRecording = new global::System.Data.DataColumn("Recording2ReleaseDigitReceiverAfterRecording", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecording2ReleaseDigitReceiverAfterRecording);
                #endregion
                
                #region Recording2EmbeddedMusicSource
                this.columnRecording2EmbeddedMusicSource = new global::System.Data.DataColumn("Recording2EmbeddedMusicSource", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecording2EmbeddedMusicSource);
                #endregion
                
                #region Recording2AlternativeDialable
                this.columnRecording2AlternativeDialable = new global::System.Data.DataColumn("Recording2AlternativeDialable", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecording2AlternativeDialable);
                #endregion

                #region Recording3DelayStartTime
                this.columnRecording3DelayStartTime = new global::System.Data.DataColumn("Recording3DelayStartTime", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecording3DelayStartTime);
                #endregion

                #region Recording3DialableNumber
                this.columnRecording3DialableNumber = new global::System.Data.DataColumn("Recording3DialableNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecording3DialableNumber);
                #endregion

                #region Recording3InterflowDialingList
                this.columnRecording3InterflowDialingList = new global::System.Data.DataColumn("Recording3InterflowDialingList", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecording3InterflowDialingList);
                #endregion

                #region Recording3ReleaseDigitReceiverAfterRecording
                this.columnRecording3ReleaseDigitReceiverAfterRecording = new global::System.Data.DataColumn("Recording3ReleaseDigitReceiverAfterRecording", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecording3ReleaseDigitReceiverAfterRecording);
                #endregion
                
                #region Recording3EmbeddedMusicSource
                this.columnRecording3EmbeddedMusicSource = new global::System.Data.DataColumn("Recording3EmbeddedMusicSource", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecording3EmbeddedMusicSource);
                #endregion
                
                #region Recording3AlternativeDialable
                this.columnRecording3AlternativeDialable = new global::System.Data.DataColumn("Recording3AlternativeDialable", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecording3AlternativeDialable);
                #endregion

                #region Recording4DelayStartTime
                this.columnRecording4DelayStartTime = new global::System.Data.DataColumn("Recording4DelayStartTime", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecording4DelayStartTime);
                #endregion

                #region Recording4DialableNumber
                this.columnRecording4DialableNumber = new global::System.Data.DataColumn("Recording4DialableNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecording4DialableNumber);
                #endregion

                #region Recording4InterflowDialingList
                this.columnRecording4InterflowDialingList = new global::System.Data.DataColumn("Recording4InterflowDialingList", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecording4InterflowDialingList);
                #endregion

                #region Recording4ReleaseDigitReceiverAfterRecording
                this.columnRecording4ReleaseDigitReceiverAfterRecording = new global::System.Data.DataColumn("Recording4ReleaseDigitReceiverAfterRecording", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecording4ReleaseDigitReceiverAfterRecording);
                #endregion
                
                #region Recording4EmbeddedMusicSource
                this.columnRecording4EmbeddedMusicSource = new global::System.Data.DataColumn("Recording4EmbeddedMusicSource", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecording4EmbeddedMusicSource);
                #endregion
                
                #region Recording4AlternativeDialable
                this.columnRecording4AlternativeDialable = new global::System.Data.DataColumn("Recording4AlternativeDialable", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecording4AlternativeDialable);
                #endregion

                #region RepeatRecordingEnabled
                this.columnRepeatRecordingEnabled = new global::System.Data.DataColumn("RepeatRecordingEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRepeatRecordingEnabled);
                #endregion

                #region RepeatRecordingInterval
                this.columnRepeatRecordingInterval = new global::System.Data.DataColumn("RepeatRecordingInterval", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRepeatRecordingInterval);
                #endregion

                #region DtmfReceiverUnavailableAction
                this.columnDtmfReceiverUnavailableAction = new global::System.Data.DataColumn("DtmfReceiverUnavailableAction", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDtmfReceiverUnavailableAction);
                #endregion

                #region DtmfReceiverUnavailableAnswerPointDialable
                this.columnDtmfReceiverUnavailableAnswerPointDialable = new global::System.Data.DataColumn("DtmfReceiverUnavailableAnswerPointDialable", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDtmfReceiverUnavailableAnswerPointDialable);
                #endregion

                this.Constraints.Add(new global::System.Data.UniqueConstraint("tblConfig_Attributes_Mitai_Queue_pk_constraint", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnQueueUnavailableOutsideScheduleHours.AllowDBNull = false;
                this.columnEnableQueueSyncronization.AllowDBNull = false;
                this.columnFKQueue.AllowDBNull = false;
                this.columnRealTimeStatsDuringBusinessHoursOnly.AllowDBNull = false;
                this.columnRealTimeStatsDuringBusinessHoursOnly.DefaultValue = ((object)(System.Convert.ChangeType(false, typeof(bool))));
                this.columnEnableQueueControl.AllowDBNull = false;
                this.columnEnableQueueControl.DefaultValue = ((object)(System.Convert.ChangeType(false, typeof(bool))));
                this.columnCreatedOn.AllowDBNull = false;
                this.columnModifiedOn.AllowDBNull = false;
                this.columnRecording1InterflowDialingList.AllowDBNull = false;
                this.columnRecording1InterflowDialingList.DefaultValue = ((object)(System.Convert.ChangeType(0, typeof(int))));
                this.columnRecording1ReleaseDigitReceiverAfterRecording.AllowDBNull = false;
                this.columnRecording1ReleaseDigitReceiverAfterRecording.DefaultValue = ((object)(System.Convert.ChangeType(false, typeof(bool))));
                this.columnRecording1EmbeddedMusicSource.AllowDBNull = false;
                this.columnRecording1EmbeddedMusicSource.DefaultValue = ((object)(System.Convert.ChangeType(0, typeof(int))));
                this.columnRecording2InterflowDialingList.AllowDBNull = false;
                this.columnRecording2InterflowDialingList.DefaultValue = ((object)(System.Convert.ChangeType(0, typeof(int))));
                this.columnRecording2ReleaseDigitReceiverAfterRecording.AllowDBNull = false;
                this.columnRecording2ReleaseDigitReceiverAfterRecording.DefaultValue = ((object)(System.Convert.ChangeType(false, typeof(bool))));
                this.columnRecording2EmbeddedMusicSource.AllowDBNull = false;
                this.columnRecording2EmbeddedMusicSource.DefaultValue = ((object)(System.Convert.ChangeType(0, typeof(int))));
                this.columnRecording3InterflowDialingList.AllowDBNull = false;
                this.columnRecording3InterflowDialingList.DefaultValue = ((object)(System.Convert.ChangeType(0, typeof(int))));
                this.columnRecording3ReleaseDigitReceiverAfterRecording.AllowDBNull = false;
                this.columnRecording3ReleaseDigitReceiverAfterRecording.DefaultValue = ((object)(System.Convert.ChangeType(false, typeof(bool))));
                this.columnRecording3EmbeddedMusicSource.AllowDBNull = false;
                this.columnRecording3EmbeddedMusicSource.DefaultValue = ((object)(System.Convert.ChangeType(0, typeof(int))));
                this.columnRecording4InterflowDialingList.AllowDBNull = false;
                this.columnRecording4InterflowDialingList.DefaultValue = ((object)(System.Convert.ChangeType(0, typeof(int))));
                this.columnRecording4ReleaseDigitReceiverAfterRecording.AllowDBNull = false;
                this.columnRecording4ReleaseDigitReceiverAfterRecording.DefaultValue = ((object)(System.Convert.ChangeType(false, typeof(bool))));
                this.columnRecording4EmbeddedMusicSource.AllowDBNull = false;
                this.columnRecording4EmbeddedMusicSource.DefaultValue = ((object)(System.Convert.ChangeType(0, typeof(int))));
                this.columnRepeatRecordingEnabled.AllowDBNull = false;
                this.columnRepeatRecordingEnabled.DefaultValue = ((object)(System.Convert.ChangeType(false, typeof(bool))));
                this.columnDtmfReceiverUnavailableAction.AllowDBNull = false;
                this.columnDtmfReceiverUnavailableAction.DefaultValue = ((object)(System.Convert.ChangeType(0, typeof(int))));
            }
            #endregion
            #region NewtblConfig_Attributes_Mitai_QueueRow
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Mitai_QueueRow NewtblConfig_Attributes_Mitai_QueueRow() {
                return ((tblConfig_Attributes_Mitai_QueueRow)(this.NewRow()));
            }
            #endregion
            #region NewRowFromBuilder
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblConfig_Attributes_Mitai_QueueRow(builder);
            }
            #endregion
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tblConfig_Attributes_Mitai_QueueRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tblConfig_Attributes_Mitai_QueueRowChanged != null)) {
                    this.tblConfig_Attributes_Mitai_QueueRowChanged(this, new tblConfig_Attributes_Mitai_QueueRowChangeEvent(((tblConfig_Attributes_Mitai_QueueRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tblConfig_Attributes_Mitai_QueueRowChanging != null)) {
                    this.tblConfig_Attributes_Mitai_QueueRowChanging(this, new tblConfig_Attributes_Mitai_QueueRowChangeEvent(((tblConfig_Attributes_Mitai_QueueRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tblConfig_Attributes_Mitai_QueueRowDeleted != null)) {
                    this.tblConfig_Attributes_Mitai_QueueRowDeleted(this, new tblConfig_Attributes_Mitai_QueueRowChangeEvent(((tblConfig_Attributes_Mitai_QueueRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tblConfig_Attributes_Mitai_QueueRowDeleting != null)) {
                    this.tblConfig_Attributes_Mitai_QueueRowDeleting(this, new tblConfig_Attributes_Mitai_QueueRowChangeEvent(((tblConfig_Attributes_Mitai_QueueRow)(e.Row)), e.Action));
                }
            }
        }
    }
}

#pragma warning restore 1591
