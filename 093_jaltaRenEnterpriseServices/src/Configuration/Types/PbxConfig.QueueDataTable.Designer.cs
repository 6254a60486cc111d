namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    public partial class PbxConfig : global::System.Data.DataSet {
        public partial class AgentDataTable : global::System.Data.TypedTableBase<AgentRow> {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                PbxConfig ds = new PbxConfig();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "AgentDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class QueueDataTable : global::System.Data.TypedTableBase<QueueRow> {
            
            private global::System.Data.DataColumn columnId;
            
            private global::System.Data.DataColumn columnDialable;
            
            private global::System.Data.DataColumn columnFkMediaServer;
            
            private global::System.Data.DataColumn columnReporting;
            
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnPriority;
            
            private global::System.Data.DataColumn columnRealTimeEventsEnabled;
            
            private global::System.Data.DataColumn columnInterflowEnabled;
            
            private global::System.Data.DataColumn columnInterflowTime;
            
            private global::System.Data.DataColumn columnInterflowNumber;
            
            private global::System.Data.DataColumn columnAllowOverflowToInterflowBeforeTimeOut;
            
            private global::System.Data.DataColumn columnInterflowToThisQueueUsesThisQueuePriority;
            
            private global::System.Data.DataColumn columnUnavailableAnswerPointNumber;
            
            private global::System.Data.DataColumn columnExcludeFromZENVAFEN;
            
            private global::System.Data.DataColumn columnRepeatRecordingEnabled;
            
            private global::System.Data.DataColumn columnRepeatRecordingInterval;
            
            private global::System.Data.DataColumn columnDtmfReceiverUnavailableAction;
            
            private global::System.Data.DataColumn columnDtmfReceiverUnavailableAnswerPointDialable;
            
            private global::System.Data.DataColumn columnRecording1AlternativeDialable;
            
            private global::System.Data.DataColumn columnRecording1DelayStartTime;
            
            private global::System.Data.DataColumn columnRecording1DialableNumber;
            
            private global::System.Data.DataColumn columnRecording1EmbeddedMusicSource;
            
            private global::System.Data.DataColumn columnRecording1InterflowDialingList;
            
            private global::System.Data.DataColumn columnRecording2AlternativeDialable;
            
            private global::System.Data.DataColumn columnRecording2DelayStartTime;
            
            private global::System.Data.DataColumn columnRecording2DialableNumber;
            
            private global::System.Data.DataColumn columnRecording2EmbeddedMusicSource;
            
            private global::System.Data.DataColumn columnRecording2InterflowDialingList;
            
            private global::System.Data.DataColumn columnRecording3AlternativeDialable;
            
            private global::System.Data.DataColumn columnRecording3DelayStartTime;
            
            private global::System.Data.DataColumn columnRecording3DialableNumber;
            
            private global::System.Data.DataColumn columnRecording3EmbeddedMusicSource;
            
            private global::System.Data.DataColumn columnRecording3InterflowDialingList;
            
            private global::System.Data.DataColumn columnRecording4AlternativeDialable;
            
            private global::System.Data.DataColumn columnRecording4DelayStartTime;
            
            private global::System.Data.DataColumn columnRecording4DialableNumber;
            
            private global::System.Data.DataColumn columnRecording4EmbeddedMusicSource;
            
            private global::System.Data.DataColumn columnRecording4InterflowDialingList;
            
            private global::System.Data.DataColumn columnRecording4ReleaseDigitReceiverAfterRecording;
            
            private global::System.Data.DataColumn columnRecording3ReleaseDigitReceiverAfterRecording;
            
            private global::System.Data.DataColumn columnRecording2ReleaseDigitReceiverAfterRecording;
            
            private global::System.Data.DataColumn columnRecording1ReleaseDigitReceiverAfterRecording;

            public PbxConfig.QueueRow FindBy(PbxConfig.UnlinkedQueueMemberRow aUnlinkedRow) {
                return this.FindBy(
                    aUnlinkedRow.QueueDialable, 
                    aUnlinkedRow.QueueMediaServerIp
                );
            }
            
            public PbxConfig.QueueRow FindBy(
                        string aDialable, 
                        string aMediaServerIp) {
                return ((PbxConfig.QueueRow)(((PbxConfig)(this.DataSet)).FindFrom(this.TableName, aDialable, aMediaServerIp)));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueueDataTable() {
                this.TableName = "Queue";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal QueueDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected QueueDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdColumn {
                get {
                    return this.columnId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DialableColumn {
                get {
                    return this.columnDialable;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FkMediaServerColumn {
                get {
                    return this.columnFkMediaServer;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReportingColumn {
                get {
                    return this.columnReporting;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PriorityColumn {
                get {
                    return this.columnPriority;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RealTimeEventsEnabledColumn {
                get {
                    return this.columnRealTimeEventsEnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InterflowEnabledColumn {
                get {
                    return this.columnInterflowEnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InterflowTimeColumn {
                get {
                    return this.columnInterflowTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InterflowNumberColumn {
                get {
                    return this.columnInterflowNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AllowOverflowToInterflowBeforeTimeOutColumn {
                get {
                    return this.columnAllowOverflowToInterflowBeforeTimeOut;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InterflowToThisQueueUsesThisQueuePriorityColumn {
                get {
                    return this.columnInterflowToThisQueueUsesThisQueuePriority;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UnavailableAnswerPointNumberColumn {
                get {
                    return this.columnUnavailableAnswerPointNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ExcludeFromZENVAFENColumn {
                get {
                    return this.columnExcludeFromZENVAFEN;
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
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording1AlternativeDialableColumn {
                get {
                    return this.columnRecording1AlternativeDialable;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording1DelayStartTimeColumn {
                get {
                    return this.columnRecording1DelayStartTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording1DialableNumberColumn {
                get {
                    return this.columnRecording1DialableNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording1EmbeddedMusicSourceColumn {
                get {
                    return this.columnRecording1EmbeddedMusicSource;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording1InterflowDialingListColumn {
                get {
                    return this.columnRecording1InterflowDialingList;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording2AlternativeDialableColumn {
                get {
                    return this.columnRecording2AlternativeDialable;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording2DelayStartTimeColumn {
                get {
                    return this.columnRecording2DelayStartTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording2DialableNumberColumn {
                get {
                    return this.columnRecording2DialableNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording2EmbeddedMusicSourceColumn {
                get {
                    return this.columnRecording2EmbeddedMusicSource;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording2InterflowDialingListColumn {
                get {
                    return this.columnRecording2InterflowDialingList;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording3AlternativeDialableColumn {
                get {
                    return this.columnRecording3AlternativeDialable;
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
            public global::System.Data.DataColumn Recording3EmbeddedMusicSourceColumn {
                get {
                    return this.columnRecording3EmbeddedMusicSource;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording3InterflowDialingListColumn {
                get {
                    return this.columnRecording3InterflowDialingList;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording4AlternativeDialableColumn {
                get {
                    return this.columnRecording4AlternativeDialable;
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
            public global::System.Data.DataColumn Recording4EmbeddedMusicSourceColumn {
                get {
                    return this.columnRecording4EmbeddedMusicSource;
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
            public global::System.Data.DataColumn Recording3ReleaseDigitReceiverAfterRecordingColumn {
                get {
                    return this.columnRecording3ReleaseDigitReceiverAfterRecording;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording2ReleaseDigitReceiverAfterRecordingColumn {
                get {
                    return this.columnRecording2ReleaseDigitReceiverAfterRecording;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Recording1ReleaseDigitReceiverAfterRecordingColumn {
                get {
                    return this.columnRecording1ReleaseDigitReceiverAfterRecording;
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
            public QueueRow this[int index] {
                get {
                    return ((QueueRow)(this.Rows[index]));
                }
            }
            
            public event QueueRowChangeEventHandler QueueRowChanging;
            
            public event QueueRowChangeEventHandler QueueRowChanged;
            
            public event QueueRowChangeEventHandler QueueRowDeleting;
            
            public event QueueRowChangeEventHandler QueueRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddQueueRow(QueueRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueueRow AddQueueRow(
                        System.Guid Id, 
                        string Dialable, 
                        MediaServerRow parentMediaServerRowByMediaServer_Id_Fk_Queue_FKMediaServer, 
                        string Reporting, 
                        string Name, 
                        int Priority, 
                        bool RealTimeEventsEnabled, 
                        bool InterflowEnabled, 
                        System.TimeSpan InterflowTime, 
                        string InterflowNumber, 
                        bool AllowOverflowToInterflowBeforeTimeOut, 
                        bool InterflowToThisQueueUsesThisQueuePriority, 
                        string UnavailableAnswerPointNumber, 
                        bool ExcludeFromZENVAFEN, 
                        bool RepeatRecordingEnabled, 
                        System.TimeSpan RepeatRecordingInterval, 
                        int DtmfReceiverUnavailableAction, 
                        string DtmfReceiverUnavailableAnswerPointDialable, 
                        string Recording1AlternativeDialable, 
                        System.TimeSpan Recording1DelayStartTime, 
                        string Recording1DialableNumber, 
                        int Recording1EmbeddedMusicSource, 
                        int Recording1InterflowDialingList, 
                        string Recording2AlternativeDialable, 
                        System.TimeSpan Recording2DelayStartTime, 
                        string Recording2DialableNumber, 
                        int Recording2EmbeddedMusicSource, 
                        int Recording2InterflowDialingList, 
                        string Recording3AlternativeDialable, 
                        System.TimeSpan Recording3DelayStartTime, 
                        string Recording3DialableNumber, 
                        int Recording3EmbeddedMusicSource, 
                        int Recording3InterflowDialingList, 
                        string Recording4AlternativeDialable, 
                        System.TimeSpan Recording4DelayStartTime, 
                        string Recording4DialableNumber, 
                        int Recording4EmbeddedMusicSource, 
                        int Recording4InterflowDialingList, 
                        bool Recording4ReleaseDigitReceiverAfterRecording, 
                        bool Recording3ReleaseDigitReceiverAfterRecording, 
                        bool Recording2ReleaseDigitReceiverAfterRecording, 
                        bool Recording1ReleaseDigitReceiverAfterRecording) {
                QueueRow rowQueueRow = ((QueueRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Id,
                        Dialable,
                        null,
                        Reporting,
                        Name,
                        Priority,
                        RealTimeEventsEnabled,
                        InterflowEnabled,
                        InterflowTime,
                        InterflowNumber,
                        AllowOverflowToInterflowBeforeTimeOut,
                        InterflowToThisQueueUsesThisQueuePriority,
                        UnavailableAnswerPointNumber,
                        ExcludeFromZENVAFEN,
                        RepeatRecordingEnabled,
                        RepeatRecordingInterval,
                        DtmfReceiverUnavailableAction,
                        DtmfReceiverUnavailableAnswerPointDialable,
                        Recording1AlternativeDialable,
                        Recording1DelayStartTime,
                        Recording1DialableNumber,
                        Recording1EmbeddedMusicSource,
                        Recording1InterflowDialingList,
                        Recording2AlternativeDialable,
                        Recording2DelayStartTime,
                        Recording2DialableNumber,
                        Recording2EmbeddedMusicSource,
                        Recording2InterflowDialingList,
                        Recording3AlternativeDialable,
                        Recording3DelayStartTime,
                        Recording3DialableNumber,
                        Recording3EmbeddedMusicSource,
                        Recording3InterflowDialingList,
                        Recording4AlternativeDialable,
                        Recording4DelayStartTime,
                        Recording4DialableNumber,
                        Recording4EmbeddedMusicSource,
                        Recording4InterflowDialingList,
                        Recording4ReleaseDigitReceiverAfterRecording,
                        Recording3ReleaseDigitReceiverAfterRecording,
                        Recording2ReleaseDigitReceiverAfterRecording,
                        Recording1ReleaseDigitReceiverAfterRecording};
                if ((parentMediaServerRowByMediaServer_Id_Fk_Queue_FKMediaServer != null)) {
                    columnValuesArray[2] = parentMediaServerRowByMediaServer_Id_Fk_Queue_FKMediaServer[0];
                }
                rowQueueRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowQueueRow);
                return rowQueueRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueueRow FindById(System.Guid Id) {
                return ((QueueRow)(this.Rows.Find(new object[] {
                            Id})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                QueueDataTable cln = ((QueueDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new QueueDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns[cIdColumn];
                this.columnDialable = base.Columns[cDialableColumn];
                this.columnFkMediaServer = base.Columns[cFkMediaServerColumn];
                this.columnReporting = base.Columns["Reporting"];
                this.columnName = base.Columns["Name"];
                this.columnPriority = base.Columns["Priority"];
                this.columnRealTimeEventsEnabled = base.Columns["RealTimeEventsEnabled"];
                this.columnInterflowEnabled = base.Columns["InterflowEnabled"];
                this.columnInterflowTime = base.Columns["InterflowTime"];
                this.columnInterflowNumber = base.Columns["InterflowNumber"];
                this.columnAllowOverflowToInterflowBeforeTimeOut = base.Columns["AllowOverflowToInterflowBeforeTimeOut"];
                this.columnInterflowToThisQueueUsesThisQueuePriority = base.Columns["InterflowToThisQueueUsesThisQueuePriority"];
                this.columnUnavailableAnswerPointNumber = base.Columns["UnavailableAnswerPointNumber"];
                this.columnExcludeFromZENVAFEN = base.Columns["ExcludeFromZENVAFEN"];
                this.columnRepeatRecordingEnabled = base.Columns["RepeatRecordingEnabled"];
                this.columnRepeatRecordingInterval = base.Columns["RepeatRecordingInterval"];
                this.columnDtmfReceiverUnavailableAction = base.Columns["DtmfReceiverUnavailableAction"];
                this.columnDtmfReceiverUnavailableAnswerPointDialable = base.Columns["DtmfReceiverUnavailableAnswerPointDialable"];
                this.columnRecording1AlternativeDialable = base.Columns["Recording1AlternativeDialable"];
                this.columnRecording1DelayStartTime = base.Columns["Recording1DelayStartTime"];
                this.columnRecording1DialableNumber = base.Columns["Recording1DialableNumber"];
                this.columnRecording1EmbeddedMusicSource = base.Columns["Recording1EmbeddedMusicSource"];
                this.columnRecording1InterflowDialingList = base.Columns["Recording1InterflowDialingList"];
                this.columnRecording2AlternativeDialable = base.Columns["Recording2AlternativeDialable"];
                this.columnRecording2DelayStartTime = base.Columns["Recording2DelayStartTime"];
                this.columnRecording2DialableNumber = base.Columns["Recording2DialableNumber"];
                this.columnRecording2EmbeddedMusicSource = base.Columns["Recording2EmbeddedMusicSource"];
                this.columnRecording2InterflowDialingList = base.Columns["Recording2InterflowDialingList"];
                this.columnRecording3AlternativeDialable = base.Columns["Recording3AlternativeDialable"];
                this.columnRecording3DelayStartTime = base.Columns["Recording3DelayStartTime"];
                this.columnRecording3DialableNumber = base.Columns["Recording3DialableNumber"];
                this.columnRecording3EmbeddedMusicSource = base.Columns["Recording3EmbeddedMusicSource"];
                this.columnRecording3InterflowDialingList = base.Columns["Recording3InterflowDialingList"];
                this.columnRecording4AlternativeDialable = base.Columns["Recording4AlternativeDialable"];
                this.columnRecording4DelayStartTime = base.Columns["Recording4DelayStartTime"];
                this.columnRecording4DialableNumber = base.Columns["Recording4DialableNumber"];
                this.columnRecording4EmbeddedMusicSource = base.Columns["Recording4EmbeddedMusicSource"];
                this.columnRecording4InterflowDialingList = base.Columns["Recording4InterflowDialingList"];
                this.columnRecording4ReleaseDigitReceiverAfterRecording = base.Columns["Recording4ReleaseDigitReceiverAfterRecording"];
                this.columnRecording3ReleaseDigitReceiverAfterRecording = base.Columns["Recording3ReleaseDigitReceiverAfterRecording"];
                this.columnRecording2ReleaseDigitReceiverAfterRecording = base.Columns["Recording2ReleaseDigitReceiverAfterRecording"];
                this.columnRecording1ReleaseDigitReceiverAfterRecording = base.Columns["Recording1ReleaseDigitReceiverAfterRecording"];
            }
        }
    }
}

#pragma warning restore 1591
