#pragma warning disable 1591

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSVA : global::System.Data.DataSet {
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SX2000ACDRow FindByPkey(System.Guid Pkey) {
                return ((tblEnterpriseConfig_Node_Attributes_SX2000ACDRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable cln = ((tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnIsSMDRTraceEnabled = base.Columns["IsSMDRTraceEnabled"];
                this.columnIsMDREnabled = base.Columns["IsMDREnabled"];
                this.columnIs24HourEnabled = base.Columns["Is24HourEnabled"];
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
                this.columnIsRedundencyEnabled = base.Columns["IsRedundencyEnabled"];
                this.columnRedundantIP = base.Columns["RedundantIP"];
                this.columnCalcRingState = base.Columns["CalcRingState"];
                this.columnTrafficComportSettings = base.Columns["TrafficComportSettings"];
                this.columnVT100Connection = base.Columns["VT100Connection"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnIsSMDRTraceEnabled = new global::System.Data.DataColumn("IsSMDRTraceEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsSMDRTraceEnabled);
                this.columnIsMDREnabled = new global::System.Data.DataColumn("IsMDREnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsMDREnabled);
                this.columnIs24HourEnabled = new global::System.Data.DataColumn("Is24HourEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIs24HourEnabled);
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
                this.columnIsRedundencyEnabled = new global::System.Data.DataColumn("IsRedundencyEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsRedundencyEnabled);
                this.columnRedundantIP = new global::System.Data.DataColumn("RedundantIP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRedundantIP);
                this.columnCalcRingState = new global::System.Data.DataColumn("CalcRingState", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalcRingState);
                this.columnTrafficComportSettings = new global::System.Data.DataColumn("TrafficComportSettings", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTrafficComportSettings);
                this.columnVT100Connection = new global::System.Data.DataColumn("VT100Connection", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVT100Connection);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("tblEnterpriseConfig_Node_Attributes_SX2000ACD_pk_constraint", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnIsSMDRTraceEnabled.AllowDBNull = false;
                this.columnIsSMDRTraceEnabled.DefaultValue = ((object)(false));
                this.columnIsMDREnabled.AllowDBNull = false;
                this.columnIsMDREnabled.DefaultValue = ((object)(false));
                this.columnIs24HourEnabled.AllowDBNull = false;
                this.columnIs24HourEnabled.DefaultValue = ((object)(false));
                this.columnDoCreditNonAnsOutboundCalls.AllowDBNull = false;
                this.columnDoCreditNonAnsOutboundCalls.DefaultValue = ((object)(false));
                this.columnSMDRComportSettings.AllowDBNull = false;
                this.columnACDComportSettings.AllowDBNull = false;
                this.columnFileAllACDStreamRedundantEvents.AllowDBNull = false;
                this.columnFileAllACDStreamRedundantEvents.DefaultValue = ((object)(false));
                this.columnIgnoreACDRTSeqErrorsAsRecordErrors.AllowDBNull = false;
                this.columnIgnoreACDRTSeqErrorsAsRecordErrors.DefaultValue = ((object)(false));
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
                this.columnIsRedundencyEnabled.AllowDBNull = false;
                this.columnIsRedundencyEnabled.DefaultValue = ((object)(false));
                this.columnCalcRingState.AllowDBNull = false;
                this.columnCalcRingState.DefaultValue = ((object)(false));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SX2000ACDRow NewtblEnterpriseConfig_Node_Attributes_SX2000ACDRow() {
                return ((tblEnterpriseConfig_Node_Attributes_SX2000ACDRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblEnterpriseConfig_Node_Attributes_SX2000ACDRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tblEnterpriseConfig_Node_Attributes_SX2000ACDRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.yf != null)) {
                    this.yf(this, new tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEvent(((tblEnterpriseConfig_Node_Attributes_SX2000ACDRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ye != null)) {
                    this.ye(this, new tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEvent(((tblEnterpriseConfig_Node_Attributes_SX2000ACDRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.yh != null)) {
                    this.yh(this, new tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEvent(((tblEnterpriseConfig_Node_Attributes_SX2000ACDRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.yg != null)) {
                    this.yg(this, new tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEvent(((tblEnterpriseConfig_Node_Attributes_SX2000ACDRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovetblEnterpriseConfig_Node_Attributes_SX2000ACDRow(tblEnterpriseConfig_Node_Attributes_SX2000ACDRow row) {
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
                attribute2.FixedValue = "tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnPkey;
            
            private global::System.Data.DataColumn columnIsSMDRTraceEnabled;
            
            private global::System.Data.DataColumn columnIs24HourEnabled;
            
            private global::System.Data.DataColumn columnIsMDREnabled;
            
            private global::System.Data.DataColumn columnDoCreditNonAnsOutboundCalls;
            
            private global::System.Data.DataColumn columnSecondsToDelayOpen;
            
            private global::System.Data.DataColumn columnMaxMessagePerSecond;
            
            private global::System.Data.DataColumn columnFKAutoSyncMinutes;
            
            private global::System.Data.DataColumn columnFKMiTAIRunTimeVersion;
            
            private global::System.Data.DataColumn columnSMDRComportSettings;
            
            private global::System.Data.DataColumn columnACDComportSettings;
            
            private global::System.Data.DataColumn columnClusterID;
            
            private global::System.Data.DataColumn columnFileAllACDStreamRedundantEvents;
            
            private global::System.Data.DataColumn columnIgnoreACDRTSeqErrorsAsRecordErrors;
            
            private global::System.Data.DataColumn columnFKNode;
            
            private global::System.Data.DataColumn columnRunSimulationMiTAIIsConnected;
            
            private global::System.Data.DataColumn columnRunSimulationForThisManyPBXDays;
            
            private global::System.Data.DataColumn columnRunSimulationSpeedAtThisMultiplier;
            
            private global::System.Data.DataColumn columnRunSimulationStartTime;
            
            private global::System.Data.DataColumn columnRunSimulationEndTime;
            
            private global::System.Data.DataColumn columnRunInSimulationMode;
            
            private global::System.Data.DataColumn columnIsRedundencyEnabled;
            
            private global::System.Data.DataColumn columnRedundantIP;
            
            private global::System.Data.DataColumn columnCalcRingState;
            
            private global::System.Data.DataColumn columnMiTAIPort;
            
            private global::System.Data.DataColumn columnMiTAIIP;
            
            private global::System.Data.DataColumn columnTrafficComportSettings;
            
            private global::System.Data.DataColumn columnVT100Connection;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable() {
                this.TableName = "tblEnterpriseConfig_Node_Attributes_SX2000MiTAI";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable(global::System.Data.DataTable table) {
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
            protected tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn Is24HourEnabledColumn {
                get {
                    return this.columnIs24HourEnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsMDREnabledColumn {
                get {
                    return this.columnIsMDREnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DoCreditNonAnsOutboundCallsColumn {
                get {
                    return this.columnDoCreditNonAnsOutboundCalls;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SecondsToDelayOpenColumn {
                get {
                    return this.columnSecondsToDelayOpen;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaxMessagePerSecondColumn {
                get {
                    return this.columnMaxMessagePerSecond;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKAutoSyncMinutesColumn {
                get {
                    return this.columnFKAutoSyncMinutes;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKMiTAIRunTimeVersionColumn {
                get {
                    return this.columnFKMiTAIRunTimeVersion;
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
            public global::System.Data.DataColumn RunSimulationMiTAIIsConnectedColumn {
                get {
                    return this.columnRunSimulationMiTAIIsConnected;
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
            public global::System.Data.DataColumn MiTAIPortColumn {
                get {
                    return this.columnMiTAIPort;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MiTAIIPColumn {
                get {
                    return this.columnMiTAIIP;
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
            public tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow this[int index] {
                get {
                    return ((tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow)(this.Rows[index]));
                }
            }
            
            public event tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChanging;
            
            public event tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChanged;
            
            public event tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowDeleting;
            
            public event tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow(tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow AddtblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow(System.Guid Pkey, bool IsSMDRTraceEnabled, bool Is24HourEnabled, bool IsMDREnabled, bool DoCreditNonAnsOutboundCalls, int SecondsToDelayOpen, int MaxMessagePerSecond, int FKAutoSyncMinutes, int FKMiTAIRunTimeVersion, string SMDRComportSettings, string ACDComportSettings, string ClusterID, bool FileAllACDStreamRedundantEvents, bool IgnoreACDRTSeqErrorsAsRecordErrors, tblEnterpriseConfig_NodeRow parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint, bool RunSimulationMiTAIIsConnected, int RunSimulationForThisManyPBXDays, int RunSimulationSpeedAtThisMultiplier, int RunSimulationStartTime, int RunSimulationEndTime, int RunInSimulationMode, bool IsRedundencyEnabled, string RedundantIP, bool CalcRingState, int MiTAIPort, string MiTAIIP, string TrafficComportSettings, string VT100Connection) {
                tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow rowtblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow = ((tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Pkey,
                        IsSMDRTraceEnabled,
                        Is24HourEnabled,
                        IsMDREnabled,
                        DoCreditNonAnsOutboundCalls,
                        SecondsToDelayOpen,
                        MaxMessagePerSecond,
                        FKAutoSyncMinutes,
                        FKMiTAIRunTimeVersion,
                        SMDRComportSettings,
                        ACDComportSettings,
                        ClusterID,
                        FileAllACDStreamRedundantEvents,
                        IgnoreACDRTSeqErrorsAsRecordErrors,
                        parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint[0],
                        RunSimulationMiTAIIsConnected,
                        RunSimulationForThisManyPBXDays,
                        RunSimulationSpeedAtThisMultiplier,
                        RunSimulationStartTime,
                        RunSimulationEndTime,
                        RunInSimulationMode,
                        IsRedundencyEnabled,
                        RedundantIP,
                        CalcRingState,
                        MiTAIPort,
                        MiTAIIP,
                        TrafficComportSettings,
                        VT100Connection};
                rowtblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow);
                return rowtblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow FindByPkey(System.Guid Pkey) {
                return ((tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable cln = ((tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable();
            }
        }
    }
}

#pragma warning restore 1591
