namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        public partial class QueueTotalDataTable : global::System.Data.TypedTableBase<QueueTotalRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnState = new global::System.Data.DataColumn("State", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnState);
                this.columnCW = new global::System.Data.DataColumn("CW", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCW);
                this.columnLW = new global::System.Data.DataColumn("LW", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLW);
                this.columnAA = new global::System.Data.DataColumn("AA", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAA);
                this.columnRemCW = new global::System.Data.DataColumn("RemCW", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRemCW);
                this.columnRemLW = new global::System.Data.DataColumn("RemLW", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRemLW);
                this.columnACD = new global::System.Data.DataColumn("ACD", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACD);
                this.columnIdle = new global::System.Data.DataColumn("Idle", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdle);
                this.columnNonACD = new global::System.Data.DataColumn("NonACD", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNonACD);
                this.columnOut = new global::System.Data.DataColumn("Out", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOut);
                this.columnUnavailable = new global::System.Data.DataColumn("Unavailable", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUnavailable);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PK_tblQueueTotal", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnState.AllowDBNull = false;
                this.columnState.DefaultValue = ((int)(-1));
                this.columnCW.AllowDBNull = false;
                this.columnCW.DefaultValue = ((int)(-1));
                this.columnLW.AllowDBNull = false;
                this.columnLW.DefaultValue = ((int)(-1));
                this.columnAA.AllowDBNull = false;
                this.columnAA.DefaultValue = ((int)(-1));
                this.columnRemCW.AllowDBNull = false;
                this.columnRemCW.DefaultValue = ((int)(-1));
                this.columnRemLW.AllowDBNull = false;
                this.columnRemLW.DefaultValue = ((int)(-1));
                this.columnACD.AllowDBNull = false;
                this.columnACD.DefaultValue = ((int)(-1));
                this.columnIdle.AllowDBNull = false;
                this.columnIdle.DefaultValue = ((int)(-1));
                this.columnNonACD.AllowDBNull = false;
                this.columnNonACD.DefaultValue = ((int)(-1));
                this.columnOut.AllowDBNull = false;
                this.columnOut.DefaultValue = ((int)(-1));
                this.columnUnavailable.AllowDBNull = false;
                this.columnUnavailable.DefaultValue = ((int)(-1));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueueTotalRow NewQueueTotalRow() {
                return ((QueueTotalRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new QueueTotalRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(QueueTotalRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.QueueTotalRowChanged != null)) {
                    this.QueueTotalRowChanged(this, new QueueTotalRowChangeEvent(((QueueTotalRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.QueueTotalRowChanging != null)) {
                    this.QueueTotalRowChanging(this, new QueueTotalRowChangeEvent(((QueueTotalRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.QueueTotalRowDeleted != null)) {
                    this.QueueTotalRowDeleted(this, new QueueTotalRowChangeEvent(((QueueTotalRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.QueueTotalRowDeleting != null)) {
                    this.QueueTotalRowDeleting(this, new QueueTotalRowChangeEvent(((QueueTotalRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveQueueTotalRow(QueueTotalRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                ApplicationData ds = new ApplicationData();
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
                attribute2.FixedValue = "QueueTotalDataTable";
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
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class QueueAgentShiftDataTable : global::System.Data.TypedTableBase<QueueAgentShiftRow> {
            
            private global::System.Data.DataColumn columnPkey;
            
            private global::System.Data.DataColumn columnPKGroup;
            
            private global::System.Data.DataColumn columnPKQueue;
            
            private global::System.Data.DataColumn columnMediaServer;
            
            private global::System.Data.DataColumn columnReporting;
            
            private global::System.Data.DataColumn columnExtension;
            
            private global::System.Data.DataColumn columnLogOnTime;
            
            private global::System.Data.DataColumn columnLogOffTime;
            
            private global::System.Data.DataColumn columnShiftDuration;
            
            private global::System.Data.DataColumn columnDNDDuration;
            
            private global::System.Data.DataColumn columnMakeBusyDuration;
            
            private global::System.Data.DataColumn columnWorkTimerDuration;
            
            private global::System.Data.DataColumn columnACDDuration;
            
            private global::System.Data.DataColumn columnHoldACDDuration;
            
            private global::System.Data.DataColumn columnNonACDDuration;
            
            private global::System.Data.DataColumn columnHoldNonACDDuration;
            
            private global::System.Data.DataColumn columnOutDuration;
            
            private global::System.Data.DataColumn columnHoldOutDuration;
            
            private global::System.Data.DataColumn columnDNDCount;
            
            private global::System.Data.DataColumn columnMKBCount;
            
            private global::System.Data.DataColumn columnACDCount;
            
            private global::System.Data.DataColumn columnShortACDCount;
            
            private global::System.Data.DataColumn columnHoldACDCount;
            
            private global::System.Data.DataColumn columnNonACDCount;
            
            private global::System.Data.DataColumn columnHoldNonACDCount;
            
            private global::System.Data.DataColumn columnOutCount;
            
            private global::System.Data.DataColumn columnHoldOutCount;
            
            private global::System.Data.DataColumn columnAgentState;
            
            private global::System.Data.DataColumn columnAvgHandled;
            
            private global::System.Data.DataColumn columnCallsPerHour;
            
            private global::System.Data.DataColumn columnIsSecondary;
            
            private global::System.Data.DataColumn columnPresent;
            
            private global::System.Data.DataColumn columnAgentUnavailablePercent;
            
            private global::System.Data.DataColumn columnOccupancy;
            
            private global::System.Data.DataColumn columnExternalHandleDuration;
            
            private global::System.Data.DataColumn columnExternalInboundCount;
            
            private global::System.Data.DataColumn columnExternalOutboundCount;
            
            private global::System.Data.DataColumn columnLoggedInNotPresentDuration;
            
            private global::System.Data.DataColumn columnMediaServerType;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueueAgentShiftDataTable() {
                this.TableName = "QueueAgentShift";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal QueueAgentShiftDataTable(global::System.Data.DataTable table) {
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
            protected QueueAgentShiftDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PkeyColumn {
                get {
                    return this.columnPkey;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PKGroupColumn {
                get {
                    return this.columnPKGroup;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PKQueueColumn {
                get {
                    return this.columnPKQueue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MediaServerColumn {
                get {
                    return this.columnMediaServer;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReportingColumn {
                get {
                    return this.columnReporting;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ExtensionColumn {
                get {
                    return this.columnExtension;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LogOnTimeColumn {
                get {
                    return this.columnLogOnTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LogOffTimeColumn {
                get {
                    return this.columnLogOffTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ShiftDurationColumn {
                get {
                    return this.columnShiftDuration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DNDDurationColumn {
                get {
                    return this.columnDNDDuration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MakeBusyDurationColumn {
                get {
                    return this.columnMakeBusyDuration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn WorkTimerDurationColumn {
                get {
                    return this.columnWorkTimerDuration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ACDDurationColumn {
                get {
                    return this.columnACDDuration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HoldACDDurationColumn {
                get {
                    return this.columnHoldACDDuration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NonACDDurationColumn {
                get {
                    return this.columnNonACDDuration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HoldNonACDDurationColumn {
                get {
                    return this.columnHoldNonACDDuration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutDurationColumn {
                get {
                    return this.columnOutDuration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HoldOutDurationColumn {
                get {
                    return this.columnHoldOutDuration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DNDCountColumn {
                get {
                    return this.columnDNDCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MKBCountColumn {
                get {
                    return this.columnMKBCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ACDCountColumn {
                get {
                    return this.columnACDCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ShortACDCountColumn {
                get {
                    return this.columnShortACDCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HoldACDCountColumn {
                get {
                    return this.columnHoldACDCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NonACDCountColumn {
                get {
                    return this.columnNonACDCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HoldNonACDCountColumn {
                get {
                    return this.columnHoldNonACDCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutCountColumn {
                get {
                    return this.columnOutCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HoldOutCountColumn {
                get {
                    return this.columnHoldOutCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AgentStateColumn {
                get {
                    return this.columnAgentState;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AvgHandledColumn {
                get {
                    return this.columnAvgHandled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CallsPerHourColumn {
                get {
                    return this.columnCallsPerHour;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsSecondaryColumn {
                get {
                    return this.columnIsSecondary;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PresentColumn {
                get {
                    return this.columnPresent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AgentUnavailablePercentColumn {
                get {
                    return this.columnAgentUnavailablePercent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OccupancyColumn {
                get {
                    return this.columnOccupancy;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ExternalHandleDurationColumn {
                get {
                    return this.columnExternalHandleDuration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ExternalInboundCountColumn {
                get {
                    return this.columnExternalInboundCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ExternalOutboundCountColumn {
                get {
                    return this.columnExternalOutboundCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LoggedInNotPresentDurationColumn {
                get {
                    return this.columnLoggedInNotPresentDuration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MediaServerTypeColumn {
                get {
                    return this.columnMediaServerType;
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
            public QueueAgentShiftRow this[int index] {
                get {
                    return ((QueueAgentShiftRow)(this.Rows[index]));
                }
            }
            
            public event QueueAgentShiftRowChangeEventHandler QueueAgentShiftRowChanging;
            
            public event QueueAgentShiftRowChangeEventHandler QueueAgentShiftRowChanged;
            
            public event QueueAgentShiftRowChangeEventHandler QueueAgentShiftRowDeleting;
            
            public event QueueAgentShiftRowChangeEventHandler QueueAgentShiftRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddQueueAgentShiftRow(QueueAgentShiftRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueueAgentShiftRow AddQueueAgentShiftRow(AgentStateRow parentAgentStateRowByFK_AgentState_QueueAgentShift, QueueAgentGroupShiftRow parentQueueAgentGroupShiftRowByFK_QueueAgentGroupShift_QueueAgentShift, QueueNowRow parentQueueNowRowByFK_QueueNow_QueueAgentShift, System.Guid MediaServer, string Reporting, string Extension, System.DateTime LogOnTime, System.DateTime LogOffTime, System.TimeSpan ShiftDuration, System.TimeSpan DNDDuration, System.TimeSpan MakeBusyDuration, System.TimeSpan WorkTimerDuration, System.TimeSpan ACDDuration, System.TimeSpan HoldACDDuration, System.TimeSpan NonACDDuration, System.TimeSpan HoldNonACDDuration, System.TimeSpan OutDuration, System.TimeSpan HoldOutDuration, int DNDCount, int MKBCount, int ACDCount, int ShortACDCount, int HoldACDCount, int NonACDCount, int HoldNonACDCount, int OutCount, int HoldOutCount, sbyte AgentState, System.TimeSpan AvgHandled, float CallsPerHour, bool IsSecondary, bool Present, int AgentUnavailablePercent, System.TimeSpan Occupancy, System.TimeSpan ExternalHandleDuration, int ExternalInboundCount, int ExternalOutboundCount, System.TimeSpan LoggedInNotPresentDuration, int MediaServerType) {
                QueueAgentShiftRow rowQueueAgentShiftRow = ((QueueAgentShiftRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        null,
                        null,
                        MediaServer,
                        Reporting,
                        Extension,
                        LogOnTime,
                        LogOffTime,
                        ShiftDuration,
                        DNDDuration,
                        MakeBusyDuration,
                        WorkTimerDuration,
                        ACDDuration,
                        HoldACDDuration,
                        NonACDDuration,
                        HoldNonACDDuration,
                        OutDuration,
                        HoldOutDuration,
                        DNDCount,
                        MKBCount,
                        ACDCount,
                        ShortACDCount,
                        HoldACDCount,
                        NonACDCount,
                        HoldNonACDCount,
                        OutCount,
                        HoldOutCount,
                        AgentState,
                        AvgHandled,
                        CallsPerHour,
                        IsSecondary,
                        Present,
                        AgentUnavailablePercent,
                        Occupancy,
                        ExternalHandleDuration,
                        ExternalInboundCount,
                        ExternalOutboundCount,
                        LoggedInNotPresentDuration,
                        MediaServerType};
                if ((parentAgentStateRowByFK_AgentState_QueueAgentShift != null)) {
                    columnValuesArray[0] = parentAgentStateRowByFK_AgentState_QueueAgentShift[0];
                }
                if ((parentQueueAgentGroupShiftRowByFK_QueueAgentGroupShift_QueueAgentShift != null)) {
                    columnValuesArray[1] = parentQueueAgentGroupShiftRowByFK_QueueAgentGroupShift_QueueAgentShift[0];
                }
                if ((parentQueueNowRowByFK_QueueNow_QueueAgentShift != null)) {
                    columnValuesArray[2] = parentQueueNowRowByFK_QueueNow_QueueAgentShift[0];
                }
                rowQueueAgentShiftRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowQueueAgentShiftRow);
                return rowQueueAgentShiftRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueueAgentShiftRow FindByPkeyPKGroupPKQueue(System.Guid Pkey, System.Guid PKGroup, System.Guid PKQueue) {
                return ((QueueAgentShiftRow)(this.Rows.Find(new object[] {
                            Pkey,
                            PKGroup,
                            PKQueue})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                QueueAgentShiftDataTable cln = ((QueueAgentShiftDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new QueueAgentShiftDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnPKGroup = base.Columns["PKGroup"];
                this.columnPKQueue = base.Columns["PKQueue"];
                this.columnMediaServer = base.Columns["MediaServer"];
                this.columnReporting = base.Columns["Reporting"];
                this.columnExtension = base.Columns["Extension"];
                this.columnLogOnTime = base.Columns["LogOnTime"];
                this.columnLogOffTime = base.Columns["LogOffTime"];
                this.columnShiftDuration = base.Columns["ShiftDuration"];
                this.columnDNDDuration = base.Columns["DNDDuration"];
                this.columnMakeBusyDuration = base.Columns["MakeBusyDuration"];
                this.columnWorkTimerDuration = base.Columns["WorkTimerDuration"];
                this.columnACDDuration = base.Columns["ACDDuration"];
                this.columnHoldACDDuration = base.Columns["HoldACDDuration"];
                this.columnNonACDDuration = base.Columns["NonACDDuration"];
                this.columnHoldNonACDDuration = base.Columns["HoldNonACDDuration"];
                this.columnOutDuration = base.Columns["OutDuration"];
                this.columnHoldOutDuration = base.Columns["HoldOutDuration"];
                this.columnDNDCount = base.Columns["DNDCount"];
                this.columnMKBCount = base.Columns["MKBCount"];
                this.columnACDCount = base.Columns["ACDCount"];
                this.columnShortACDCount = base.Columns["ShortACDCount"];
                this.columnHoldACDCount = base.Columns["HoldACDCount"];
                this.columnNonACDCount = base.Columns["NonACDCount"];
                this.columnHoldNonACDCount = base.Columns["HoldNonACDCount"];
                this.columnOutCount = base.Columns["OutCount"];
                this.columnHoldOutCount = base.Columns["HoldOutCount"];
                this.columnAgentState = base.Columns["AgentState"];
                this.columnAvgHandled = base.Columns["AvgHandled"];
                this.columnCallsPerHour = base.Columns["CallsPerHour"];
                this.columnIsSecondary = base.Columns["IsSecondary"];
                this.columnPresent = base.Columns["Present"];
                this.columnAgentUnavailablePercent = base.Columns["AgentUnavailablePercent"];
                this.columnOccupancy = base.Columns["Occupancy"];
                this.columnExternalHandleDuration = base.Columns["ExternalHandleDuration"];
                this.columnExternalInboundCount = base.Columns["ExternalInboundCount"];
                this.columnExternalOutboundCount = base.Columns["ExternalOutboundCount"];
                this.columnLoggedInNotPresentDuration = base.Columns["LoggedInNotPresentDuration"];
                this.columnMediaServerType = base.Columns["MediaServerType"];
            }
        }
    }
}

#pragma warning restore 1591
