namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    public partial class DSVA : global::System.Data.DataSet {
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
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
            public tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow this[int index] {
                get {
                    return ((tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow)(this.Rows[index]));
                }
            }
            
            public event tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRowChanging;
            
            public event tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRowChanged;
            
            public event tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRowDeleting;
            
            public event tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow(tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow AddtblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow(System.Guid Pkey, bool IsSMDRTraceEnabled, bool Is24HourEnabled, bool IsMDREnabled, bool DoCreditNonAnsOutboundCalls, int SecondsToDelayOpen, int MaxMessagePerSecond, int FKAutoSyncMinutes, int FKMiTAIRunTimeVersion, string SMDRComportSettings, string ACDComportSettings, string ClusterID, bool FileAllACDStreamRedundantEvents, bool IgnoreACDRTSeqErrorsAsRecordErrors, tblEnterpriseConfig_NodeRow parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint, bool RunSimulationMiTAIIsConnected, int RunSimulationForThisManyPBXDays, int RunSimulationSpeedAtThisMultiplier, int RunSimulationStartTime, int RunSimulationEndTime, bool RunInSimulationMode, bool CalcRingState, int MiTAIPort, string TrafficComportSettings) {
                tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow rowtblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow = ((tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow)(this.NewRow()));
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
                        parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint[0],
                        RunSimulationMiTAIIsConnected,
                        RunSimulationForThisManyPBXDays,
                        RunSimulationSpeedAtThisMultiplier,
                        RunSimulationStartTime,
                        RunSimulationEndTime,
                        RunInSimulationMode,
                        CalcRingState,
                        MiTAIPort,
                        TrafficComportSettings};
                rowtblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow);
                return rowtblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow FindByPkey(System.Guid Pkey) {
                return ((tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable cln = ((tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnIsSMDRTraceEnabled = base.Columns["IsSMDRTraceEnabled"];
                this.columnIs24HourEnabled = base.Columns["Is24HourEnabled"];
                this.columnIsMDREnabled = base.Columns["IsMDREnabled"];
                this.columnDoCreditNonAnsOutboundCalls = base.Columns["DoCreditNonAnsOutboundCalls"];
                this.columnSecondsToDelayOpen = base.Columns["SecondsToDelayOpen"];
                this.columnMaxMessagePerSecond = base.Columns["MaxMessagePerSecond"];
                this.columnFKAutoSyncMinutes = base.Columns["FKAutoSyncMinutes"];
                this.columnFKMiTAIRunTimeVersion = base.Columns["FKMiTAIRunTimeVersion"];
                this.columnSMDRComportSettings = base.Columns["SMDRComportSettings"];
                this.columnACDComportSettings = base.Columns["ACDComportSettings"];
                this.columnClusterID = base.Columns["ClusterID"];
                this.columnFileAllACDStreamRedundantEvents = base.Columns["FileAllACDStreamRedundantEvents"];
                this.columnIgnoreACDRTSeqErrorsAsRecordErrors = base.Columns["IgnoreACDRTSeqErrorsAsRecordErrors"];
                this.columnFKNode = base.Columns["FKNode"];
                this.columnRunSimulationMiTAIIsConnected = base.Columns["RunSimulationMiTAIIsConnected"];
                this.columnRunSimulationForThisManyPBXDays = base.Columns["RunSimulationForThisManyPBXDays"];
                this.columnRunSimulationSpeedAtThisMultiplier = base.Columns["RunSimulationSpeedAtThisMultiplier"];
                this.columnRunSimulationStartTime = base.Columns["RunSimulationStartTime"];
                this.columnRunSimulationEndTime = base.Columns["RunSimulationEndTime"];
                this.columnRunInSimulationMode = base.Columns["RunInSimulationMode"];
                this.columnCalcRingState = base.Columns["CalcRingState"];
                this.columnMiTAIPort = base.Columns["MiTAIPort"];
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
                this.columnSecondsToDelayOpen = new global::System.Data.DataColumn("SecondsToDelayOpen", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSecondsToDelayOpen);
                this.columnMaxMessagePerSecond = new global::System.Data.DataColumn("MaxMessagePerSecond", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaxMessagePerSecond);
                this.columnFKAutoSyncMinutes = new global::System.Data.DataColumn("FKAutoSyncMinutes", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKAutoSyncMinutes);
                this.columnFKMiTAIRunTimeVersion = new global::System.Data.DataColumn("FKMiTAIRunTimeVersion", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKMiTAIRunTimeVersion);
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
                this.columnFKNode = new global::System.Data.DataColumn("FKNode", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKNode);
                this.columnRunSimulationMiTAIIsConnected = new global::System.Data.DataColumn("RunSimulationMiTAIIsConnected", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRunSimulationMiTAIIsConnected);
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
                this.columnMiTAIPort = new global::System.Data.DataColumn("MiTAIPort", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMiTAIPort);
                this.columnTrafficComportSettings = new global::System.Data.DataColumn("TrafficComportSettings", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTrafficComportSettings);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_pk_constraint", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnIsSMDRTraceEnabled.AllowDBNull = false;
                this.columnIsSMDRTraceEnabled.DefaultValue = ((object)(false));
                this.columnIs24HourEnabled.AllowDBNull = false;
                this.columnIs24HourEnabled.DefaultValue = ((object)(false));
                this.columnIsMDREnabled.AllowDBNull = false;
                this.columnIsMDREnabled.DefaultValue = ((object)(false));
                this.columnDoCreditNonAnsOutboundCalls.AllowDBNull = false;
                this.columnDoCreditNonAnsOutboundCalls.DefaultValue = ((object)(false));
                this.columnSecondsToDelayOpen.AllowDBNull = false;
                this.columnSecondsToDelayOpen.DefaultValue = ((object)(0));
                this.columnMaxMessagePerSecond.AllowDBNull = false;
                this.columnMaxMessagePerSecond.DefaultValue = ((object)(10));
                this.columnFKAutoSyncMinutes.AllowDBNull = false;
                this.columnFKAutoSyncMinutes.DefaultValue = ((object)(8));
                this.columnFKMiTAIRunTimeVersion.AllowDBNull = false;
                this.columnFKMiTAIRunTimeVersion.DefaultValue = ((object)(3));
                this.columnSMDRComportSettings.AllowDBNull = false;
                this.columnACDComportSettings.AllowDBNull = false;
                this.columnFileAllACDStreamRedundantEvents.AllowDBNull = false;
                this.columnFileAllACDStreamRedundantEvents.DefaultValue = ((object)(false));
                this.columnIgnoreACDRTSeqErrorsAsRecordErrors.AllowDBNull = false;
                this.columnIgnoreACDRTSeqErrorsAsRecordErrors.DefaultValue = ((object)(false));
                this.columnFKNode.AllowDBNull = false;
                this.columnRunSimulationMiTAIIsConnected.AllowDBNull = false;
                this.columnRunSimulationMiTAIIsConnected.DefaultValue = ((object)(false));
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
                this.columnMiTAIPort.AllowDBNull = false;
                this.columnMiTAIPort.DefaultValue = ((object)(8000));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow NewtblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow() {
                return ((tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRowChanged != null)) {
                    this.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRowChanged(this, new tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRowChangeEvent(((tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRowChanging != null)) {
                    this.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRowChanging(this, new tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRowChangeEvent(((tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRowDeleted != null)) {
                    this.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRowDeleted(this, new tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRowChangeEvent(((tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRowDeleting != null)) {
                    this.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRowDeleting(this, new tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRowChangeEvent(((tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovetblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow(tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow row) {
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
                attribute2.FixedValue = "tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblEnterpriseConfig_Node_Attributes_ICP3300DataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnPkey;
            
            private global::System.Data.DataColumn columnIsSMDRTraceEnabled;
            
            private global::System.Data.DataColumn columnIs24HourEnabled;
            
            private global::System.Data.DataColumn columnIsMDREnabled;
            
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
            
            private global::System.Data.DataColumn columnCalcRingState;
            
            private global::System.Data.DataColumn columnTrafficComportSettings;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_ICP3300DataTable() {
                this.TableName = "tblEnterpriseConfig_Node_Attributes_ICP3300";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_Node_Attributes_ICP3300DataTable(global::System.Data.DataTable table) {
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
            protected tblEnterpriseConfig_Node_Attributes_ICP3300DataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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

            private tblEnterpriseConfig_Node_Attributes_ICP3300RowChangeEventHandler rowChangingHandler;
            
            private tblEnterpriseConfig_Node_Attributes_ICP3300RowChangeEventHandler rowChangedHandler;
            
            private tblEnterpriseConfig_Node_Attributes_ICP3300RowChangeEventHandler rowDeletingHandler;
            
            private tblEnterpriseConfig_Node_Attributes_ICP3300RowChangeEventHandler rowDeletedHandler;
        }
    }
}
