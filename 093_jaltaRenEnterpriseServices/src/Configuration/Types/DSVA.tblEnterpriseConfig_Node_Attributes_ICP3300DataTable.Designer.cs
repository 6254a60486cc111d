namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    public partial class DSVA : global::System.Data.DataSet {
        public partial class tblEnterpriseConfig_Node_Attributes_ICP3300DataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CalcRingStateColumn {
                get {
                    return this.columnCalcRingState;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TrafficComportSettingsColumn {
                get {
                    return this.columnTrafficComportSettings;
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
            public tblEnterpriseConfig_Node_Attributes_ICP3300Row this[int index] {
                get {
                    return ((tblEnterpriseConfig_Node_Attributes_ICP3300Row)(this.Rows[index]));
                }
            }
            
            public event tblEnterpriseConfig_Node_Attributes_ICP3300RowChangeEventHandler tblEnterpriseConfig_Node_Attributes_ICP3300RowChanging {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.ya = ((tblEnterpriseConfig_Node_Attributes_ICP3300RowChangeEventHandler)(global::System.Delegate.Combine(this.ya, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.ya = ((tblEnterpriseConfig_Node_Attributes_ICP3300RowChangeEventHandler)(global::System.Delegate.Remove(this.ya, value)));
                }
            }
            
            public event tblEnterpriseConfig_Node_Attributes_ICP3300RowChangeEventHandler tblEnterpriseConfig_Node_Attributes_ICP3300RowChanged {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.yb = ((tblEnterpriseConfig_Node_Attributes_ICP3300RowChangeEventHandler)(global::System.Delegate.Combine(this.yb, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.yb = ((tblEnterpriseConfig_Node_Attributes_ICP3300RowChangeEventHandler)(global::System.Delegate.Remove(this.yb, value)));
                }
            }
            
            public event tblEnterpriseConfig_Node_Attributes_ICP3300RowChangeEventHandler tblEnterpriseConfig_Node_Attributes_ICP3300RowDeleting {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.yc = ((tblEnterpriseConfig_Node_Attributes_ICP3300RowChangeEventHandler)(global::System.Delegate.Combine(this.yc, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.yc = ((tblEnterpriseConfig_Node_Attributes_ICP3300RowChangeEventHandler)(global::System.Delegate.Remove(this.yc, value)));
                }
            }
            
            public event tblEnterpriseConfig_Node_Attributes_ICP3300RowChangeEventHandler tblEnterpriseConfig_Node_Attributes_ICP3300RowDeleted {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.yd = ((tblEnterpriseConfig_Node_Attributes_ICP3300RowChangeEventHandler)(global::System.Delegate.Combine(this.yd, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.yd = ((tblEnterpriseConfig_Node_Attributes_ICP3300RowChangeEventHandler)(global::System.Delegate.Remove(this.yd, value)));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtblEnterpriseConfig_Node_Attributes_ICP3300Row(tblEnterpriseConfig_Node_Attributes_ICP3300Row row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_ICP3300Row AddtblEnterpriseConfig_Node_Attributes_ICP3300Row(System.Guid Pkey, bool IsSMDRTraceEnabled, bool Is24HourEnabled, bool IsMDREnabled, bool DoCreditNonAnsOutboundCalls, string SMDRComportSettings, string ACDComportSettings, string ClusterID, bool FileAllACDStreamRedundantEvents, bool IgnoreACDRTSeqErrorsAsRecordErrors, tblEnterpriseConfig_NodeRow parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_ICP3300_fk_constraint, int RunSimulationForThisManyPBXDays, int RunSimulationSpeedAtThisMultiplier, int RunSimulationStartTime, int RunSimulationEndTime, bool RunInSimulationMode, bool CalcRingState, string TrafficComportSettings) {
                tblEnterpriseConfig_Node_Attributes_ICP3300Row rowtblEnterpriseConfig_Node_Attributes_ICP3300Row = ((tblEnterpriseConfig_Node_Attributes_ICP3300Row)(this.NewRow()));
                rowtblEnterpriseConfig_Node_Attributes_ICP3300Row.ItemArray = new object[] {
                        Pkey,
                        IsSMDRTraceEnabled,
                        Is24HourEnabled,
                        IsMDREnabled,
                        DoCreditNonAnsOutboundCalls,
                        SMDRComportSettings,
                        ACDComportSettings,
                        ClusterID,
                        FileAllACDStreamRedundantEvents,
                        IgnoreACDRTSeqErrorsAsRecordErrors,
                        parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_ICP3300_fk_constraint[0],
                        RunSimulationForThisManyPBXDays,
                        RunSimulationSpeedAtThisMultiplier,
                        RunSimulationStartTime,
                        RunSimulationEndTime,
                        RunInSimulationMode,
                        CalcRingState,
                        TrafficComportSettings};
                this.Rows.Add(rowtblEnterpriseConfig_Node_Attributes_ICP3300Row);
                return rowtblEnterpriseConfig_Node_Attributes_ICP3300Row;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_ICP3300Row FindByPkey(System.Guid Pkey) {
                return ((tblEnterpriseConfig_Node_Attributes_ICP3300Row)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tblEnterpriseConfig_Node_Attributes_ICP3300DataTable cln = ((tblEnterpriseConfig_Node_Attributes_ICP3300DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new tblEnterpriseConfig_Node_Attributes_ICP3300DataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnIsSMDRTraceEnabled = base.Columns["IsSMDRTraceEnabled"];
                this.columnIs24HourEnabled = base.Columns["Is24HourEnabled"];
                this.columnIsMDREnabled = base.Columns["IsMDREnabled"];
                this.columnDoCreditNonAnsOutboundCalls = base.Columns["DoCreditNonAnsOutboundCalls"];
                this.columnSMDRComportSettings = base.Columns["SMDRComportSettings"];
                this.columnACDComportSettings = base.Columns["ACDComportSettings"];
                this.columnClusterID = base.Columns["ClusterID"];
                this.columnFileAllACDStreamRedundantEvents = base.Columns["FileAllACDStreamRedundantEvents"];
                this.columnIgnoreACDRTSeqErrorsAsRecordErrors = base.Columns["IgnoreACDRTSeqErrorsAsRecordErrors"];
                this.columnFKNode = base.Columns["FKNode"];
                this.columnRunSimulationForThisManyPBXDays = base.Columns["RunSimulationForThisManyPBXDays"];
                this.columnRunSimulationSpeedAtThisMultiplier = base.Columns["RunSimulationSpeedAtThisMultiplier"];
                this.columnRunSimulationStartTime = base.Columns["RunSimulationStartTime"];
                this.columnRunSimulationEndTime = base.Columns["RunSimulationEndTime"];
                this.columnRunInSimulationMode = base.Columns["RunInSimulationMode"];
                this.columnCalcRingState = base.Columns["CalcRingState"];
                this.columnTrafficComportSettings = base.Columns["TrafficComportSettings"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnIsSMDRTraceEnabled = new global::System.Data.DataColumn("IsSMDRTraceEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsSMDRTraceEnabled);
                this.columnIs24HourEnabled = new global::System.Data.DataColumn("Is24HourEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIs24HourEnabled);
                this.columnIsMDREnabled = new global::System.Data.DataColumn("IsMDREnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsMDREnabled);
                this.columnDoCreditNonAnsOutboundCalls = new global::System.Data.DataColumn("DoCreditNonAnsOutboundCalls", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDoCreditNonAnsOutboundCalls);
                this.columnSMDRComportSettings = new global::System.Data.DataColumn("SMDRComportSettings", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSMDRComportSettings);
                this.columnACDComportSettings = new global::System.Data.DataColumn("ACDComportSettings", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACDComportSettings);
                this.columnClusterID = new global::System.Data.DataColumn("ClusterID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnClusterID);
                this.columnFileAllACDStreamRedundantEvents = new global::System.Data.DataColumn("FileAllACDStreamRedundantEvents", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFileAllACDStreamRedundantEvents);
                this.columnIgnoreACDRTSeqErrorsAsRecordErrors = new global::System.Data.DataColumn("IgnoreACDRTSeqErrorsAsRecordErrors", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIgnoreACDRTSeqErrorsAsRecordErrors);
                this.columnFKNode = new global::System.Data.DataColumn("FKNode", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKNode);
                this.columnRunSimulationForThisManyPBXDays = new global::System.Data.DataColumn("RunSimulationForThisManyPBXDays", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRunSimulationForThisManyPBXDays);
                this.columnRunSimulationSpeedAtThisMultiplier = new global::System.Data.DataColumn("RunSimulationSpeedAtThisMultiplier", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRunSimulationSpeedAtThisMultiplier);
                this.columnRunSimulationStartTime = new global::System.Data.DataColumn("RunSimulationStartTime", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRunSimulationStartTime);
                this.columnRunSimulationEndTime = new global::System.Data.DataColumn("RunSimulationEndTime", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRunSimulationEndTime);
                this.columnRunInSimulationMode = new global::System.Data.DataColumn("RunInSimulationMode", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRunInSimulationMode);
                this.columnCalcRingState = new global::System.Data.DataColumn("CalcRingState", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalcRingState);
                this.columnTrafficComportSettings = new global::System.Data.DataColumn("TrafficComportSettings", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTrafficComportSettings);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("tblEnterpriseConfig_Node_Attributes_ICP3300_pk_constraint", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnIsSMDRTraceEnabled.AllowDBNull = false;
                this.columnIsSMDRTraceEnabled.DefaultValue = ((object)(false));
                this.columnIs24HourEnabled.AllowDBNull = false;
                this.columnIs24HourEnabled.DefaultValue = ((object)(false));
                this.columnIsMDREnabled.AllowDBNull = false;
                this.columnDoCreditNonAnsOutboundCalls.AllowDBNull = false;
                this.columnDoCreditNonAnsOutboundCalls.DefaultValue = ((object)(false));
                this.columnSMDRComportSettings.AllowDBNull = false;
                this.columnACDComportSettings.AllowDBNull = false;
                this.columnFileAllACDStreamRedundantEvents.AllowDBNull = false;
                this.columnIgnoreACDRTSeqErrorsAsRecordErrors.AllowDBNull = false;
                this.columnFKNode.AllowDBNull = false;
                this.columnRunSimulationForThisManyPBXDays.AllowDBNull = false;
                this.columnRunSimulationForThisManyPBXDays.DefaultValue = ((object)(5));
                this.columnRunSimulationSpeedAtThisMultiplier.AllowDBNull = false;
                this.columnRunSimulationSpeedAtThisMultiplier.DefaultValue = ((object)(3));
                this.columnRunSimulationStartTime.AllowDBNull = false;
                this.columnRunSimulationStartTime.DefaultValue = ((object)(32));
                this.columnRunSimulationEndTime.AllowDBNull = false;
                this.columnRunSimulationEndTime.DefaultValue = ((object)(64));
                this.columnRunInSimulationMode.AllowDBNull = false;
                this.columnRunInSimulationMode.DefaultValue = ((object)(false));
                this.columnCalcRingState.AllowDBNull = false;
                this.columnCalcRingState.DefaultValue = ((object)(false));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_ICP3300Row NewtblEnterpriseConfig_Node_Attributes_ICP3300Row() {
                return ((tblEnterpriseConfig_Node_Attributes_ICP3300Row)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblEnterpriseConfig_Node_Attributes_ICP3300Row(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tblEnterpriseConfig_Node_Attributes_ICP3300Row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.yb != null)) {
                    this.yb(this, new tblEnterpriseConfig_Node_Attributes_ICP3300RowChangeEvent(((tblEnterpriseConfig_Node_Attributes_ICP3300Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ya != null)) {
                    this.ya(this, new tblEnterpriseConfig_Node_Attributes_ICP3300RowChangeEvent(((tblEnterpriseConfig_Node_Attributes_ICP3300Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.yd != null)) {
                    this.yd(this, new tblEnterpriseConfig_Node_Attributes_ICP3300RowChangeEvent(((tblEnterpriseConfig_Node_Attributes_ICP3300Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.yc != null)) {
                    this.yc(this, new tblEnterpriseConfig_Node_Attributes_ICP3300RowChangeEvent(((tblEnterpriseConfig_Node_Attributes_ICP3300Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovetblEnterpriseConfig_Node_Attributes_ICP3300Row(tblEnterpriseConfig_Node_Attributes_ICP3300Row row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                DSVA ds = new DSVA();
                xs.Add(ds.GetSchemaSerializable());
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
                attribute2.FixedValue = "tblEnterpriseConfig_Node_Attributes_ICP3300DataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.Serializable()]
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnPkey;
            
            private global::System.Data.DataColumn columnIsSMDRTraceEnabled;
            
            private global::System.Data.DataColumn columnIsMDREnabled;
            
            private global::System.Data.DataColumn columnIs24HourEnabled;
            
            private global::System.Data.DataColumn columnDoCreditNonAnsOutboundCalls;
            
            private global::System.Data.DataColumn columnSMDRComportSettings;
            
            private global::System.Data.DataColumn columnACDComportSettings;
            
            private global::System.Data.DataColumn columnClusterID;
            
            private global::System.Data.DataColumn columnFileAllACDStreamRedundantEvents;
            
            private global::System.Data.DataColumn columnIgnoreACDRTSeqErrorsAsRecordErrors;
            
            private global::System.Data.DataColumn columnFKNode;
            
            private global::System.Data.DataColumn columnRunSimulationForThisManyPBXDays;
            
            private global::System.Data.DataColumn columnRunSimulationSpeedAtThisMultiplier;
            
            private global::System.Data.DataColumn columnRunSimulationStartTime;
            
            private global::System.Data.DataColumn columnRunSimulationEndTime;
            
            private global::System.Data.DataColumn columnRunInSimulationMode;
            
            private global::System.Data.DataColumn columnIsRedundencyEnabled;
            
            private global::System.Data.DataColumn columnRedundantIP;
            
            private global::System.Data.DataColumn columnCalcRingState;
            
            private global::System.Data.DataColumn columnTrafficComportSettings;
            
            private global::System.Data.DataColumn columnVT100Connection;
            
            private tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEventHandler rowChangingHandler;
            
            private tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEventHandler rowChangedHandler;
            
            private tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEventHandler rowDeletingHandler;
            
            private tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEventHandler rowDeletedHandler;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable() {
                this.TableName = "tblEnterpriseConfig_Node_Attributes_SX2000ACD";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable(global::System.Data.DataTable table) {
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
            protected tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn IsSMDRTraceEnabledColumn {
                get {
                    return this.columnIsSMDRTraceEnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsMDREnabledColumn {
                get {
                    return this.columnIsMDREnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Is24HourEnabledColumn {
                get {
                    return this.columnIs24HourEnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DoCreditNonAnsOutboundCallsColumn {
                get {
                    return this.columnDoCreditNonAnsOutboundCalls;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SMDRComportSettingsColumn {
                get {
                    return this.columnSMDRComportSettings;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ACDComportSettingsColumn {
                get {
                    return this.columnACDComportSettings;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ClusterIDColumn {
                get {
                    return this.columnClusterID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FileAllACDStreamRedundantEventsColumn {
                get {
                    return this.columnFileAllACDStreamRedundantEvents;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IgnoreACDRTSeqErrorsAsRecordErrorsColumn {
                get {
                    return this.columnIgnoreACDRTSeqErrorsAsRecordErrors;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKNodeColumn {
                get {
                    return this.columnFKNode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RunSimulationForThisManyPBXDaysColumn {
                get {
                    return this.columnRunSimulationForThisManyPBXDays;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RunSimulationSpeedAtThisMultiplierColumn {
                get {
                    return this.columnRunSimulationSpeedAtThisMultiplier;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RunSimulationStartTimeColumn {
                get {
                    return this.columnRunSimulationStartTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RunSimulationEndTimeColumn {
                get {
                    return this.columnRunSimulationEndTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RunInSimulationModeColumn {
                get {
                    return this.columnRunInSimulationMode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsRedundencyEnabledColumn {
                get {
                    return this.columnIsRedundencyEnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RedundantIPColumn {
                get {
                    return this.columnRedundantIP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CalcRingStateColumn {
                get {
                    return this.columnCalcRingState;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TrafficComportSettingsColumn {
                get {
                    return this.columnTrafficComportSettings;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VT100ConnectionColumn {
                get {
                    return this.columnVT100Connection;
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
            public tblEnterpriseConfig_Node_Attributes_SX2000ACDRow this[int index] {
                get {
                    return ((tblEnterpriseConfig_Node_Attributes_SX2000ACDRow)(this.Rows[index]));
                }
            }
            
            public event tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChanging {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.rowChangingHandler = ((tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEventHandler)(global::System.Delegate.Combine(this.rowChangingHandler, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.rowChangingHandler = ((tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEventHandler)(global::System.Delegate.Remove(this.rowChangingHandler, value)));
                }
            }
            
            public event tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChanged {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.rowChangedHandler = ((tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEventHandler)(global::System.Delegate.Combine(this.rowChangedHandler, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.rowChangedHandler = ((tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEventHandler)(global::System.Delegate.Remove(this.rowChangedHandler, value)));
                }
            }
            
            public event tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_SX2000ACDRowDeleting {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.rowDeletingHandler = ((tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEventHandler)(global::System.Delegate.Combine(this.rowDeletingHandler, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.rowDeletingHandler = ((tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEventHandler)(global::System.Delegate.Remove(this.rowDeletingHandler, value)));
                }
            }
            
            public event tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_SX2000ACDRowDeleted {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.rowDeletedHandler = ((tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEventHandler)(global::System.Delegate.Combine(this.rowDeletedHandler, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.rowDeletedHandler = ((tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEventHandler)(global::System.Delegate.Remove(this.rowDeletedHandler, value)));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtblEnterpriseConfig_Node_Attributes_SX2000ACDRow(tblEnterpriseConfig_Node_Attributes_SX2000ACDRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SX2000ACDRow AddtblEnterpriseConfig_Node_Attributes_SX2000ACDRow(System.Guid Pkey, bool IsSMDRTraceEnabled, bool IsMDREnabled, bool Is24HourEnabled, bool DoCreditNonAnsOutboundCalls, string SMDRComportSettings, string ACDComportSettings, string ClusterID, bool FileAllACDStreamRedundantEvents, bool IgnoreACDRTSeqErrorsAsRecordErrors, tblEnterpriseConfig_NodeRow parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_constraint, int RunSimulationForThisManyPBXDays, int RunSimulationSpeedAtThisMultiplier, int RunSimulationStartTime, int RunSimulationEndTime, bool RunInSimulationMode, bool IsRedundencyEnabled, string RedundantIP, bool CalcRingState, string TrafficComportSettings, string VT100Connection) {
                tblEnterpriseConfig_Node_Attributes_SX2000ACDRow rowtblEnterpriseConfig_Node_Attributes_SX2000ACDRow = ((tblEnterpriseConfig_Node_Attributes_SX2000ACDRow)(this.NewRow()));
                rowtblEnterpriseConfig_Node_Attributes_SX2000ACDRow.ItemArray = new object[] {
                        Pkey,
                        IsSMDRTraceEnabled,
                        IsMDREnabled,
                        Is24HourEnabled,
                        DoCreditNonAnsOutboundCalls,
                        SMDRComportSettings,
                        ACDComportSettings,
                        ClusterID,
                        FileAllACDStreamRedundantEvents,
                        IgnoreACDRTSeqErrorsAsRecordErrors,
                        parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_constraint[0],
                        RunSimulationForThisManyPBXDays,
                        RunSimulationSpeedAtThisMultiplier,
                        RunSimulationStartTime,
                        RunSimulationEndTime,
                        RunInSimulationMode,
                        IsRedundencyEnabled,
                        RedundantIP,
                        CalcRingState,
                        TrafficComportSettings,
                        VT100Connection};
                this.Rows.Add(rowtblEnterpriseConfig_Node_Attributes_SX2000ACDRow);
                return rowtblEnterpriseConfig_Node_Attributes_SX2000ACDRow;
            }
        }
    }
}

#pragma warning restore 1591
