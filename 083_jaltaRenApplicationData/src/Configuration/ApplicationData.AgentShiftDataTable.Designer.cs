namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class AgentShiftDataTable : global::System.Data.TypedTableBase<AgentShiftRow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AgentShiftRow this[int index] {
                get {
                    return ((AgentShiftRow)(this.Rows[index]));
                }
            }
            
            public event AgentShiftRowChangeEventHandler AgentShiftRowChanging;
            
            public event AgentShiftRowChangeEventHandler AgentShiftRowChanged;
            
            public event AgentShiftRowChangeEventHandler AgentShiftRowDeleting;
            
            public event AgentShiftRowChangeEventHandler AgentShiftRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddAgentShiftRow(AgentShiftRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AgentShiftRow AddAgentShiftRow(AgentStateRow parentAgentStateRowByFK_AgentState_AgentShift, System.Guid MediaServer, string Reporting, string Extension, System.DateTime LogOnTime, System.DateTime LogOffTime, System.TimeSpan ShiftDuration, System.TimeSpan DNDDuration, System.TimeSpan MakeBusyDuration, System.TimeSpan WorkTimerDuration, System.TimeSpan ACDDuration, System.TimeSpan HoldACDDuration, System.TimeSpan NonACDDuration, System.TimeSpan HoldNonACDDuration, System.TimeSpan OutDuration, System.TimeSpan HoldOutDuration, int DNDCount, int MKBCount, int ACDCount, int ShortACDCount, int HoldACDCount, int NonACDCount, int HoldNonACDCount, int OutCount, int HoldOutCount, sbyte AgentState, System.TimeSpan AvgHandle, float CallsPerHour, bool IsSecondary, int AgentUnavailablePercent, System.TimeSpan Occupancy, System.TimeSpan ExternalHandleDuration, System.TimeSpan AgentStateTalkDuration, System.TimeSpan AgentStateIdleDuration, System.TimeSpan LoggedInNotPresentDuration, int ExternalInboundCount, int ExternalOutboundCount, System.DateTime EventStartedAt, string FirstName, string LastName, string FullName, int MediaServerType) {
                AgentShiftRow rowAgentShiftRow = ((AgentShiftRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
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
                        AvgHandle,
                        CallsPerHour,
                        IsSecondary,
                        AgentUnavailablePercent,
                        Occupancy,
                        ExternalHandleDuration,
                        AgentStateTalkDuration,
                        AgentStateIdleDuration,
                        LoggedInNotPresentDuration,
                        ExternalInboundCount,
                        ExternalOutboundCount,
                        EventStartedAt,
                        FirstName,
                        LastName,
                        FullName,
                        MediaServerType};
                if ((parentAgentStateRowByFK_AgentState_AgentShift != null)) {
                    columnValuesArray[0] = parentAgentStateRowByFK_AgentState_AgentShift[0];
                }
                rowAgentShiftRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowAgentShiftRow);
                return rowAgentShiftRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AgentShiftRow AddAgentShiftRow(AgentStateRow parentAgentStateRowByFK_AgentState_AgentShift, System.Guid MediaServer, string Reporting, string Extension, System.DateTime LogOnTime, System.DateTime LogOffTime, System.TimeSpan ShiftDuration, System.TimeSpan DNDDuration, System.TimeSpan MakeBusyDuration, System.TimeSpan WorkTimerDuration, System.TimeSpan ACDDuration, System.TimeSpan HoldACDDuration, System.TimeSpan NonACDDuration, System.TimeSpan HoldNonACDDuration, System.TimeSpan OutDuration, System.TimeSpan HoldOutDuration, int DNDCount, int MKBCount, int ACDCount, int ShortACDCount, int HoldACDCount, int NonACDCount, int HoldNonACDCount, int OutCount, int HoldOutCount, sbyte AgentState, System.TimeSpan AvgHandle, float CallsPerHour, bool IsSecondary, int AgentUnavailablePercent, System.TimeSpan Occupancy, System.TimeSpan ExternalHandleDuration, System.TimeSpan AgentStateTalkDuration, System.TimeSpan AgentStateIdleDuration, System.TimeSpan LoggedInNotPresentDuration, int ExternalInboundCount, int ExternalOutboundCount, System.DateTime EventStartedAt, string FirstName, string LastName, int MediaServerType) {
                AgentShiftRow rowAgentShiftRow = ((AgentShiftRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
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
                        AvgHandle,
                        CallsPerHour,
                        IsSecondary,
                        AgentUnavailablePercent,
                        Occupancy,
                        ExternalHandleDuration,
                        AgentStateTalkDuration,
                        AgentStateIdleDuration,
                        LoggedInNotPresentDuration,
                        ExternalInboundCount,
                        ExternalOutboundCount,
                        EventStartedAt,
                        FirstName,
                        LastName,
                        null,
                        MediaServerType};
                if ((parentAgentStateRowByFK_AgentState_AgentShift != null)) {
                    columnValuesArray[0] = parentAgentStateRowByFK_AgentState_AgentShift[0];
                }
                rowAgentShiftRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowAgentShiftRow);
                return rowAgentShiftRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public AgentShiftRow FindByPkey(System.Guid Pkey) {
                return ((AgentShiftRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::System.Data.DataTable Clone() {
                AgentShiftDataTable cln = ((AgentShiftDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode]
            protected override global::System.Data.DataTable CreateInstance() {
                return new AgentShiftDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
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
                this.columnAvgHandle = base.Columns["AvgHandle"];
                this.columnCallsPerHour = base.Columns["CallsPerHour"];
                this.columnIsSecondary = base.Columns["IsSecondary"];
                this.columnAgentUnavailablePercent = base.Columns["AgentUnavailablePercent"];
                this.columnOccupancy = base.Columns["Occupancy"];
                this.columnExternalHandleDuration = base.Columns["ExternalHandleDuration"];
                this.columnAgentStateTalkDuration = base.Columns["AgentStateTalkDuration"];
                this.columnAgentStateIdleDuration = base.Columns["AgentStateIdleDuration"];
                this.columnLoggedInNotPresentDuration = base.Columns["LoggedInNotPresentDuration"];
                this.columnExternalInboundCount = base.Columns["ExternalInboundCount"];
                this.columnExternalOutboundCount = base.Columns["ExternalOutboundCount"];
                this.columnEventStartedAt = base.Columns["EventStartedAt"];
                this.columnFirstName = base.Columns["FirstName"];
                this.columnLastName = base.Columns["LastName"];
                this.columnFullName = base.Columns["FullName"];
                this.columnMediaServerType = base.Columns["MediaServerType"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode]
            private void InitClass() {
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnMediaServer = new global::System.Data.DataColumn("MediaServer", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMediaServer);
                this.columnReporting = new global::System.Data.DataColumn("Reporting", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReporting);
                this.columnExtension = new global::System.Data.DataColumn("Extension", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExtension);
                this.columnLogOnTime = new global::System.Data.DataColumn("LogOnTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLogOnTime);
                this.columnLogOffTime = new global::System.Data.DataColumn("LogOffTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLogOffTime);
                this.columnShiftDuration = new global::System.Data.DataColumn("ShiftDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShiftDuration);
                this.columnDNDDuration = new global::System.Data.DataColumn("DNDDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDNDDuration);
                this.columnMakeBusyDuration = new global::System.Data.DataColumn("MakeBusyDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMakeBusyDuration);
                this.columnWorkTimerDuration = new global::System.Data.DataColumn("WorkTimerDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkTimerDuration);
                this.columnACDDuration = new global::System.Data.DataColumn("ACDDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACDDuration);
                this.columnHoldACDDuration = new global::System.Data.DataColumn("HoldACDDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHoldACDDuration);
                this.columnNonACDDuration = new global::System.Data.DataColumn("NonACDDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNonACDDuration);
                this.columnHoldNonACDDuration = new global::System.Data.DataColumn("HoldNonACDDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHoldNonACDDuration);
                this.columnOutDuration = new global::System.Data.DataColumn("OutDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutDuration);
                this.columnHoldOutDuration = new global::System.Data.DataColumn("HoldOutDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHoldOutDuration);
                this.columnDNDCount = new global::System.Data.DataColumn("DNDCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDNDCount);
                this.columnMKBCount = new global::System.Data.DataColumn("MKBCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMKBCount);
                this.columnACDCount = new global::System.Data.DataColumn("ACDCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACDCount);
                this.columnShortACDCount = new global::System.Data.DataColumn("ShortACDCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShortACDCount);
                this.columnHoldACDCount = new global::System.Data.DataColumn("HoldACDCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHoldACDCount);
                this.columnNonACDCount = new global::System.Data.DataColumn("NonACDCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNonACDCount);
                this.columnHoldNonACDCount = new global::System.Data.DataColumn("HoldNonACDCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHoldNonACDCount);
                this.columnOutCount = new global::System.Data.DataColumn("OutCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutCount);
                this.columnHoldOutCount = new global::System.Data.DataColumn("HoldOutCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHoldOutCount);
                this.columnAgentState = new global::System.Data.DataColumn("AgentState", typeof(sbyte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAgentState);
                this.columnAvgHandle = new global::System.Data.DataColumn("AvgHandle", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAvgHandle);
                this.columnCallsPerHour = new global::System.Data.DataColumn("CallsPerHour", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCallsPerHour);
                this.columnIsSecondary = new global::System.Data.DataColumn("IsSecondary", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsSecondary);
                this.columnAgentUnavailablePercent = new global::System.Data.DataColumn("AgentUnavailablePercent", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAgentUnavailablePercent);
                this.columnOccupancy = new global::System.Data.DataColumn("Occupancy", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOccupancy);
                this.columnExternalHandleDuration = new global::System.Data.DataColumn("ExternalHandleDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExternalHandleDuration);
                this.columnAgentStateTalkDuration = new global::System.Data.DataColumn("AgentStateTalkDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAgentStateTalkDuration);
                this.columnAgentStateIdleDuration = new global::System.Data.DataColumn("AgentStateIdleDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAgentStateIdleDuration);
                this.columnLoggedInNotPresentDuration = new global::System.Data.DataColumn("LoggedInNotPresentDuration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLoggedInNotPresentDuration);
                this.columnExternalInboundCount = new global::System.Data.DataColumn("ExternalInboundCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExternalInboundCount);
                this.columnExternalOutboundCount = new global::System.Data.DataColumn("ExternalOutboundCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExternalOutboundCount);
                this.columnEventStartedAt = new global::System.Data.DataColumn("EventStartedAt", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEventStartedAt);
                this.columnFirstName = new global::System.Data.DataColumn("FirstName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFirstName);
                this.columnLastName = new global::System.Data.DataColumn("LastName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastName);
                this.columnFullName = new global::System.Data.DataColumn("FullName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFullName);
                this.columnMediaServerType = new global::System.Data.DataColumn("MediaServerType", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMediaServerType);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PK_AgentShift", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnReporting.AllowDBNull = false;
                this.columnReporting.DefaultValue = "";
                this.columnExtension.AllowDBNull = false;
                this.columnExtension.DefaultValue = "";
                this.columnLogOnTime.AllowDBNull = false;
                this.columnLogOnTime.DefaultValue = ((object)(columnLogOnTime_defaultValue));
                this.columnLogOffTime.AllowDBNull = false;
                this.columnLogOffTime.DefaultValue = ((object)(columnLogOffTime_defaultValue));
                this.columnDNDCount.AllowDBNull = false;
                this.columnDNDCount.DefaultValue = ((int)(0));
                this.columnMKBCount.AllowDBNull = false;
                this.columnMKBCount.DefaultValue = ((int)(0));
                this.columnACDCount.AllowDBNull = false;
                this.columnACDCount.DefaultValue = ((int)(0));
                this.columnShortACDCount.AllowDBNull = false;
                this.columnShortACDCount.DefaultValue = ((int)(0));
                this.columnHoldACDCount.AllowDBNull = false;
                this.columnHoldACDCount.DefaultValue = ((int)(0));
                this.columnNonACDCount.AllowDBNull = false;
                this.columnNonACDCount.DefaultValue = ((int)(0));
                this.columnHoldNonACDCount.AllowDBNull = false;
                this.columnHoldNonACDCount.DefaultValue = ((int)(0));
                this.columnOutCount.AllowDBNull = false;
                this.columnOutCount.DefaultValue = ((int)(0));
                this.columnHoldOutCount.AllowDBNull = false;
                this.columnHoldOutCount.DefaultValue = ((int)(0));
                this.columnAgentState.AllowDBNull = false;
                this.columnAgentState.DefaultValue = ((sbyte)(0));
                this.columnAvgHandle.AllowDBNull = false;
                this.columnAvgHandle.DefaultValue = ((object)(columnAvgHandle_defaultValue));
                this.columnCallsPerHour.AllowDBNull = false;
                this.columnCallsPerHour.DefaultValue = ((float)(0));
                this.columnIsSecondary.AllowDBNull = false;
                this.columnIsSecondary.DefaultValue = ((bool)(false));
                this.columnAgentUnavailablePercent.AllowDBNull = false;
                this.columnAgentUnavailablePercent.DefaultValue = ((int)(0));
                this.columnExternalInboundCount.DefaultValue = ((int)(0));
                this.columnExternalOutboundCount.DefaultValue = ((int)(0));
                this.columnEventStartedAt.AllowDBNull = false;
                this.columnEventStartedAt.DefaultValue = ((object)(columnEventStartedAt_defaultValue));
                this.columnFirstName.AllowDBNull = false;
                this.columnLastName.AllowDBNull = false;
                this.columnFullName.ReadOnly = true;
                this.columnMediaServerType.AllowDBNull = false;
                this.columnMediaServerType.DefaultValue = ((int)(0));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public AgentShiftRow NewAgentShiftRow() {
                return ((AgentShiftRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AgentShiftRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Type GetRowType() {
                return typeof(AgentShiftRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode]
            private void InitExpressions() {
                this.FullNameColumn.Expression = "FirstName + \' \' + LastName";
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.AgentShiftRowChanged != null)) {
                    this.AgentShiftRowChanged(this, new AgentShiftRowChangeEvent(((AgentShiftRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.AgentShiftRowChanging != null)) {
                    this.AgentShiftRowChanging(this, new AgentShiftRowChangeEvent(((AgentShiftRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.AgentShiftRowDeleted != null)) {
                    this.AgentShiftRowDeleted(this, new AgentShiftRowChangeEvent(((AgentShiftRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.AgentShiftRowDeleting != null)) {
                    this.AgentShiftRowDeleting(this, new AgentShiftRowChangeEvent(((AgentShiftRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void RemoveAgentShiftRow(AgentShiftRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode]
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
                attribute2.FixedValue = "AgentShiftDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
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
            
            private static global::System.DateTime columnLogOnTime_defaultValue = global::System.DateTime.Parse("01/01/0001 00:00:00");
            
            private static global::System.DateTime columnLogOffTime_defaultValue = global::System.DateTime.Parse("01/01/0001 00:00:00");
            
            private static global::System.TimeSpan columnAvgHandle_defaultValue = global::System.TimeSpan.Parse("00:00:00");
            
            private static global::System.DateTime columnEventStartedAt_defaultValue = global::System.DateTime.Parse("01/01/0001 00:00:00");
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class EmployeeStateDataTable : global::System.Data.TypedTableBase<EmployeeStateRow> {
            
            private global::System.Data.DataColumn columnPkey;
            
            private global::System.Data.DataColumn columnAvailableState;
            
            private global::System.Data.DataColumn columnEventState;
            
            private global::System.Data.DataColumn columnEventStartedAt;
            
            private global::System.Data.DataColumn columnExtension;
            
            private global::System.Data.DataColumn columnPath;
            
            private global::System.Data.DataColumn columnMakeBusyCode;
            
            private global::System.Data.DataColumn columnAgentID;
            
            private global::System.Data.DataColumn columnTimeInState;
            
            private global::System.Data.DataColumn columnIsSecondary;
            
            private global::System.Data.DataColumn columnIMState;
            
            private global::System.Data.DataColumn columnCallerName;
            
            private global::System.Data.DataColumn columnCallerPhoneNumber;
            
            private global::System.Data.DataColumn columnDNIS;
            
            private global::System.Data.DataColumn columnCollectedDigits;
            
            private global::System.Data.DataColumn columnIsTollFraud;
            
            private global::System.Data.DataColumn columnCallCost;
            
            private global::System.Data.DataColumn columnCallEstablishedOn;
            
            private global::System.Data.DataColumn columnDNDCode;
            
            private global::System.Data.DataColumn columnDNDNotes;
            
            private global::System.Data.DataColumn columnTollFraudThreshold;
            
            private global::System.Data.DataColumn columnFullName;
            
            private global::System.Data.DataColumn columnReporting;
            
            private global::System.Data.DataColumn columnFirstName;
            
            private global::System.Data.DataColumn columnLastName;
            
            private global::System.Data.DataColumn columnFullNameReverse;
            
            private global::System.Data.DataColumn columnIMStateText;
            
            private global::System.Data.DataColumn columnNickName;
            
            private global::System.Data.DataColumn columnCurrentState;
            
            private global::System.Data.DataColumn columnFirstAgentLoginTimeToday;
            
            private global::System.Data.DataColumn columnLastAgentLogoutTimeToday;
            
            private global::System.Data.DataColumn columnAcdChatConversationsToday;
            
            private global::System.Data.DataColumn columnAcdOpenMediaConversationsToday;
            
            private global::System.Data.DataColumn columnAcdSmsConversationsToday;
            
            private global::System.Data.DataColumn columnAcdEmailConversationsToday;
            
            private global::System.Data.DataColumn columnAcdVoiceConversationsToday;
            
            private global::System.Data.DataColumn columnMakeBusyId;
            
            private global::System.Data.DataColumn columnDoNotDisturbId;
            
            private global::System.Data.DataColumn columnAgentMediaServerId;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EmployeeStateDataTable() : 
                    this(false) {
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EmployeeStateDataTable(bool initExpressions) {
                this.TableName = "EmployeeState";
                this.BeginInit();
                this.InitClass();
                if ((initExpressions == true)) {
                    this.InitExpressions();
                }
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EmployeeStateDataTable(global::System.Data.DataTable table) {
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
            protected EmployeeStateDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn AvailableStateColumn {
                get {
                    return this.columnAvailableState;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EventStateColumn {
                get {
                    return this.columnEventState;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EventStartedAtColumn {
                get {
                    return this.columnEventStartedAt;
                }
            }
        }
    }
}
#pragma warning restore 1591
