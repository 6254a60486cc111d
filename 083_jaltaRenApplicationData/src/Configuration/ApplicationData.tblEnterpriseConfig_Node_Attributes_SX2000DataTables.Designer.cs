namespace jaltaRen.Application.Data.Configuration {
    public partial class ApplicationData : global::System.Data.DataSet {
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable : global::System.Data.TypedTableBase<tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow AddtblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow(global::System.Guid Pkey, bool IsMDREnabled, int SecondsToDelayOpen, int MaxMessagePerSecond, tblLookup_TimeIntervalRow parenttblLookup_TimeIntervalRowBytblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint, int FKMiTAIRunTimeVersion, string SMDRComportSettings, string ACDComportSettings, string ClusterID, bool FileAllACDStreamRedundantEvents, bool IgnoreACDRTSeqErrorsAsRecordErrors, tblEnterpriseConfig_NodeRow parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint, bool RunSimulationMiTAIIsConnected, int RunSimulationForThisManyPBXDays, int RunSimulationSpeedAtThisMultiplier, int RunSimulationStartTime, int RunSimulationEndTime, int RunInSimulationMode, bool IsRedundencyEnabled, string RedundantIP, bool CalcRingState, int MiTAIPort, string MiTAIIP, string TrafficComportSettings, string VT100Connection, System.DateTime CreatedOn, string CreatedBy, System.DateTime ModifiedOn, string ModifiedBy, global::System.Guid CreatedByClientId, global::System.Guid ModifiedByClientId) {
                tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow rowtblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow = ((tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Pkey,
                        IsMDREnabled,
                        SecondsToDelayOpen,
                        MaxMessagePerSecond,
                        null,
                        FKMiTAIRunTimeVersion,
                        SMDRComportSettings,
                        ACDComportSettings,
                        ClusterID,
                        FileAllACDStreamRedundantEvents,
                        IgnoreACDRTSeqErrorsAsRecordErrors,
                        null,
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
                        VT100Connection,
                        CreatedOn,
                        CreatedBy,
                        ModifiedOn,
                        ModifiedBy,
                        CreatedByClientId,
                        ModifiedByClientId};
                if ((parenttblLookup_TimeIntervalRowBytblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint != null)) {
                    columnValuesArray[4] = parenttblLookup_TimeIntervalRowBytblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint[0];
                }
                if ((parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint != null)) {
                    columnValuesArray[11] = parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint[0];
                }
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
            public override global::System.Data.DataTable Clone() {
                tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable cln = ((tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnIsMDREnabled = base.Columns["IsMDREnabled"];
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
                this.columnIsRedundencyEnabled = base.Columns["IsRedundencyEnabled"];
                this.columnRedundantIP = base.Columns["RedundantIP"];
                this.columnCalcRingState = base.Columns["CalcRingState"];
                this.columnMiTAIPort = base.Columns["MiTAIPort"];
                this.columnMiTAIIP = base.Columns["MiTAIIP"];
                this.columnTrafficComportSettings = base.Columns["TrafficComportSettings"];
                this.columnVT100Connection = base.Columns["VT100Connection"];
                this.columnCreatedOn = base.Columns["CreatedOn"];
                this.columnCreatedBy = base.Columns["CreatedBy"];
                this.columnModifiedOn = base.Columns["ModifiedOn"];
                this.columnModifiedBy = base.Columns["ModifiedBy"];
                this.columnCreatedByClientId = base.Columns["CreatedByClientId"];
                this.columnModifiedByClientId = base.Columns["ModifiedByClientId"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnIsMDREnabled = new global::System.Data.DataColumn("IsMDREnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsMDREnabled);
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
                this.columnFKNode = new global::System.Data.DataColumn("FKNode", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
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
                this.columnRunInSimulationMode = new global::System.Data.DataColumn("RunInSimulationMode", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRunInSimulationMode);
                this.columnIsRedundencyEnabled = new global::System.Data.DataColumn("IsRedundencyEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsRedundencyEnabled);
                this.columnRedundantIP = new global::System.Data.DataColumn("RedundantIP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRedundantIP);
                this.columnCalcRingState = new global::System.Data.DataColumn("CalcRingState", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalcRingState);
                this.columnMiTAIPort = new global::System.Data.DataColumn("MiTAIPort", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMiTAIPort);
                this.columnMiTAIIP = new global::System.Data.DataColumn("MiTAIIP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMiTAIIP);
                this.columnTrafficComportSettings = new global::System.Data.DataColumn("TrafficComportSettings", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTrafficComportSettings);
                this.columnVT100Connection = new global::System.Data.DataColumn("VT100Connection", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVT100Connection);
                this.columnCreatedOn = new global::System.Data.DataColumn("CreatedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedOn);
                this.columnCreatedBy = new global::System.Data.DataColumn("CreatedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedBy);
                this.columnModifiedOn = new global::System.Data.DataColumn("ModifiedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedOn);
                this.columnModifiedBy = new global::System.Data.DataColumn("ModifiedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedBy);
                this.columnCreatedByClientId = new global::System.Data.DataColumn("CreatedByClientId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedByClientId);
                this.columnModifiedByClientId = new global::System.Data.DataColumn("ModifiedByClientId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedByClientId);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_pk_constraint", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnIsMDREnabled.AllowDBNull = false;
                this.columnIsMDREnabled.DefaultValue = ((object)(false));
                this.columnSecondsToDelayOpen.AllowDBNull = false;
                this.columnSecondsToDelayOpen.DefaultValue = ((object)(0));
                this.columnMaxMessagePerSecond.AllowDBNull = false;
                this.columnMaxMessagePerSecond.DefaultValue = ((object)(10));
                this.columnFKAutoSyncMinutes.AllowDBNull = false;
                this.columnFKAutoSyncMinutes.DefaultValue = ((object)(8));
                this.columnFKMiTAIRunTimeVersion.AllowDBNull = false;
                this.columnFKMiTAIRunTimeVersion.DefaultValue = ((object)(3));
                this.columnSMDRComportSettings.AllowDBNull = false;
                this.columnSMDRComportSettings.DefaultValue = ((object)(""));
                this.columnACDComportSettings.AllowDBNull = false;
                this.columnACDComportSettings.DefaultValue = ((object)(""));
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
                this.columnRunInSimulationMode.DefaultValue = ((object)(0));
                this.columnIsRedundencyEnabled.AllowDBNull = false;
                this.columnIsRedundencyEnabled.DefaultValue = ((object)(false));
                this.columnCalcRingState.AllowDBNull = false;
                this.columnCalcRingState.DefaultValue = ((object)(false));
                this.columnMiTAIPort.AllowDBNull = false;
                this.columnMiTAIPort.DefaultValue = ((object)(8000));
                this.columnCreatedOn.AllowDBNull = false;
                this.columnModifiedOn.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow NewtblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow() {
                return ((tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChanged != null)) {
                    this.tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChanged(this, new tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChangeEvent(((tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChanging != null)) {
                    this.tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChanging(this, new tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChangeEvent(((tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowDeleted != null)) {
                    this.tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowDeleted(this, new tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChangeEvent(((tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowDeleting != null)) {
                    this.tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowDeleting(this, new tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChangeEvent(((tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovetblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow(tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow row) {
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
                attribute2.FixedValue = "tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable";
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
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000UCDDataTable : global::System.Data.TypedTableBase<tblEnterpriseConfig_Node_Attributes_SX2000UCDRow> {
            
            private global::System.Data.DataColumn columnPkey;
            
            private global::System.Data.DataColumn columnIsMDREnabled;
            
            private global::System.Data.DataColumn columnSMDRComportSettings;
            
            private global::System.Data.DataColumn columnClusterID;
            
            private global::System.Data.DataColumn columnFKNode;
            
            private global::System.Data.DataColumn columnRunInSimulationMode;
            
            private global::System.Data.DataColumn columnRunSimulationStartTime;
            
            private global::System.Data.DataColumn columnRunSimulationEndTime;
            
            private global::System.Data.DataColumn columnRunSimulationForThisManyPBXDays;
            
            private global::System.Data.DataColumn columnRunSimulationSpeedAtThisMultiplier;
            
            private global::System.Data.DataColumn columnIsRedundencyEnabled;
            
            private global::System.Data.DataColumn columnRedundantIP;
            
            private global::System.Data.DataColumn columnCalcRingState;
            
            private global::System.Data.DataColumn columnTrafficComportSettings;
            
            private global::System.Data.DataColumn columnVT100Connection;
            
            private global::System.Data.DataColumn columnCreatedOn;
            
            private global::System.Data.DataColumn columnCreatedBy;
            
            private global::System.Data.DataColumn columnModifiedOn;
            
            private global::System.Data.DataColumn columnModifiedBy;
            
            private global::System.Data.DataColumn columnCreatedByClientId;
            
            private global::System.Data.DataColumn columnModifiedByClientId;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SX2000UCDDataTable() {
                this.TableName = "tblEnterpriseConfig_Node_Attributes_SX2000UCD";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_Node_Attributes_SX2000UCDDataTable(global::System.Data.DataTable table) {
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
            protected tblEnterpriseConfig_Node_Attributes_SX2000UCDDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn IsMDREnabledColumn {
                get {
                    return this.columnIsMDREnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SMDRComportSettingsColumn {
                get {
                    return this.columnSMDRComportSettings;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ClusterIDColumn {
                get {
                    return this.columnClusterID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKNodeColumn {
                get {
                    return this.columnFKNode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RunInSimulationModeColumn {
                get {
                    return this.columnRunInSimulationMode;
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
            public tblEnterpriseConfig_Node_Attributes_SX2000UCDRow this[int index] {
                get {
                    return ((tblEnterpriseConfig_Node_Attributes_SX2000UCDRow)(this.Rows[index]));
                }
            }
            
            public event tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChanging;
        }
    }
}
