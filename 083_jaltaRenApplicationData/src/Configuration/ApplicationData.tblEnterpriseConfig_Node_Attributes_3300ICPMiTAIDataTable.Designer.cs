namespace jaltaRen.Application.Data.Configuration {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable : global::System.Data.TypedTableBase<tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow> {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IPAddress_SCR2Column {
                get {
                    return this.columnIPAddress_SCR2;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaxMitaiMonitorsColumn {
                get {
                    return this.columnMaxMitaiMonitors;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ClusterIdDigitsColumn {
                get {
                    return this.columnClusterIdDigits;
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
            public global::System.Data.DataColumn IsInGdmModeColumn {
                get {
                    return this.columnIsInGdmMode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PbxVersionColumn {
                get {
                    return this.columnPbxVersion;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaxWorkTimerSecondsColumn {
                get {
                    return this.columnMaxWorkTimerSeconds;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PrimaryNodeIdColumn {
                get {
                    return this.columnPrimaryNodeId;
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

            /// <summary>
            ///Adds a tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow row to the collection of rows.
            ///</summary>
            /// <param name="row">
            ///A row instance.
            ///</param>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow(tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            ///Adds a new tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow row to the tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI table.
            ///</summary>
            /// <param name="Pkey">
            ///A global::System.Guid value.
            ///</param>
            /// <param name="IsMDREnabled">
            ///A bool value.
            ///</param>
            /// <param name="SecondsToDelayOpen">
            ///A int value.
            ///</param>
            /// <param name="MaxMessagePerSecond">
            ///A int value.
            ///</param>
            /// <param name="parenttblLookup_TimeIntervalRowBytblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint">
            ///Parent row.
            ///</param>
            /// <param name="FKMiTAIRunTimeVersion">
            ///A int value.
            ///</param>
            /// <param name="SMDRComportSettings">
            ///A string value.
            ///</param>
            /// <param name="ACDComportSettings">
            ///A string value.
            ///</param>
            /// <param name="ClusterID">
            ///A string value.
            ///</param>
            /// <param name="FileAllACDStreamRedundantEvents">
            ///A bool value.
            ///</param>
            /// <param name="IgnoreACDRTSeqErrorsAsRecordErrors">
            ///A bool value.
            ///</param>
            /// <param name="parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint">
            ///Parent row.
            ///</param>
            /// <param name="RunSimulationMiTAIIsConnected">
            ///A bool value.
            ///</param>
            /// <param name="RunSimulationForThisManyPBXDays">
            ///A int value.
            ///</param>
            /// <param name="RunSimulationSpeedAtThisMultiplier">
            ///A int value.
            ///</param>
            /// <param name="RunSimulationStartTime">
            ///A int value.
            ///</param>
            /// <param name="RunSimulationEndTime">
            ///A int value.
            ///</param>
            /// <param name="RunInSimulationMode">
            ///A bool value.
            ///</param>
            /// <param name="CalcRingState">
            ///A bool value.
            ///</param>
            /// <param name="MiTAIPort">
            ///A int value.
            ///</param>
            /// <param name="TrafficComportSettings">
            ///A string value.
            ///</param>
            /// <param name="HasACDHotDesking">
            ///A bool value.
            ///</param>
            /// <param name="IPAddress_SCR1">
            ///A string value.
            ///</param>
            /// <param name="IPAddress_SCR2">
            ///A string value.
            ///</param>
            /// <param name="MaxMitaiMonitors">
            ///A int value.
            ///</param>
            /// <param name="ClusterIdDigits">
            ///A string value.
            ///</param>
            /// <param name="CreatedOn">
            ///A System.DateTime value.
            ///</param>
            /// <param name="CreatedBy">
            ///A string value.
            ///</param>
            /// <param name="ModifiedOn">
            ///A System.DateTime value.
            ///</param>
            /// <param name="ModifiedBy">
            ///A string value.
            ///</param>
            /// <param name="CreatedByClientId">
            ///A System.Guid value.
            ///</param>
            /// <param name="ModifiedByClientId">
            ///A System.Guid value.
            ///</param>
            /// <param name="IsInGdmMode">
            ///A bool value.
            ///</param>
            /// <param name="PbxVersion">
            ///A string value.
            ///</param>
            /// <param name="MaxWorkTimerSeconds">
            ///A int value.
            ///</param>
            /// <param name="PrimaryNodeId">
            ///A string value.
            ///</param>
            /// <returns>
            ///A tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow row.
            ///</returns>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow AddtblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow(System.Guid Pkey, bool IsMDREnabled, int SecondsToDelayOpen, int MaxMessagePerSecond, tblLookup_TimeIntervalRow parenttblLookup_TimeIntervalRowBytblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint, int FKMiTAIRunTimeVersion, string SMDRComportSettings, string ACDComportSettings, string ClusterID, bool FileAllACDStreamRedundantEvents, bool IgnoreACDRTSeqErrorsAsRecordErrors, tblEnterpriseConfig_NodeRow parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint, bool RunSimulationMiTAIIsConnected, int RunSimulationForThisManyPBXDays, int RunSimulationSpeedAtThisMultiplier, int RunSimulationStartTime, int RunSimulationEndTime, bool RunInSimulationMode, bool CalcRingState, int MiTAIPort, string TrafficComportSettings, bool HasACDHotDesking, string IPAddress_SCR1, string IPAddress_SCR2, int MaxMitaiMonitors, string ClusterIdDigits, System.DateTime CreatedOn, string CreatedBy, System.DateTime ModifiedOn, string ModifiedBy, System.Guid CreatedByClientId, System.Guid ModifiedByClientId, bool IsInGdmMode, string PbxVersion, int MaxWorkTimerSeconds, string PrimaryNodeId) {
                tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow rowtblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow = ((tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow)(this.NewRow()));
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
                        CalcRingState,
                        MiTAIPort,
                        TrafficComportSettings,
                        HasACDHotDesking,
                        IPAddress_SCR1,
                        IPAddress_SCR2,
                        MaxMitaiMonitors,
                        ClusterIdDigits,
                        CreatedOn,
                        CreatedBy,
                        ModifiedOn,
                        ModifiedBy,
                        CreatedByClientId,
                        ModifiedByClientId,
                        IsInGdmMode,
                        PbxVersion,
                        MaxWorkTimerSeconds,
                        PrimaryNodeId};
                if ((parenttblLookup_TimeIntervalRowBytblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint != null)) {
                    columnValuesArray[4] = parenttblLookup_TimeIntervalRowBytblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint[0];
                }
                if ((parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint != null)) {
                    columnValuesArray[11] = parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint[0];
                }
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
                this.columnCalcRingState = base.Columns["CalcRingState"];
                this.columnMiTAIPort = base.Columns["MiTAIPort"];
                this.columnTrafficComportSettings = base.Columns["TrafficComportSettings"];
                this.columnHasACDHotDesking = base.Columns["HasACDHotDesking"];
                this.columnIPAddress_SCR1 = base.Columns["IPAddress_SCR1"];
                this.columnIPAddress_SCR2 = base.Columns["IPAddress_SCR2"];
                this.columnMaxMitaiMonitors = base.Columns["MaxMitaiMonitors"];
                this.columnClusterIdDigits = base.Columns["ClusterIdDigits"];
                this.columnCreatedOn = base.Columns["CreatedOn"];
                this.columnCreatedBy = base.Columns["CreatedBy"];
                this.columnModifiedOn = base.Columns["ModifiedOn"];
                this.columnModifiedBy = base.Columns["ModifiedBy"];
                this.columnCreatedByClientId = base.Columns["CreatedByClientId"];
                this.columnModifiedByClientId = base.Columns["ModifiedByClientId"];
                this.columnIsInGdmMode = base.Columns["IsInGdmMode"];
                this.columnPbxVersion = base.Columns["PbxVersion"];
                this.columnMaxWorkTimerSeconds = base.Columns["MaxWorkTimerSeconds"];
                this.columnPrimaryNodeId = base.Columns["PrimaryNodeId"];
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
                this.columnRunInSimulationMode = new global::System.Data.DataColumn("RunInSimulationMode", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRunInSimulationMode);
                this.columnCalcRingState = new global::System.Data.DataColumn("CalcRingState", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalcRingState);
                this.columnMiTAIPort = new global::System.Data.DataColumn("MiTAIPort", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMiTAIPort);
                this.columnTrafficComportSettings = new global::System.Data.DataColumn("TrafficComportSettings", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTrafficComportSettings);
                this.columnHasACDHotDesking = new global::System.Data.DataColumn("HasACDHotDesking", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHasACDHotDesking);
                this.columnIPAddress_SCR1 = new global::System.Data.DataColumn("IPAddress_SCR1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIPAddress_SCR1);
                this.columnIPAddress_SCR2 = new global::System.Data.DataColumn("IPAddress_SCR2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIPAddress_SCR2);
                this.columnMaxMitaiMonitors = new global::System.Data.DataColumn("MaxMitaiMonitors", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaxMitaiMonitors);
                this.columnClusterIdDigits = new global::System.Data.DataColumn("ClusterIdDigits", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnClusterIdDigits);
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
                this.columnIsInGdmMode = new global::System.Data.DataColumn("IsInGdmMode", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsInGdmMode);
                this.columnPbxVersion = new global::System.Data.DataColumn("PbxVersion", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPbxVersion);
                this.columnMaxWorkTimerSeconds = new global::System.Data.DataColumn("MaxWorkTimerSeconds", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaxWorkTimerSeconds);
                this.columnPrimaryNodeId = new global::System.Data.DataColumn("PrimaryNodeId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrimaryNodeId);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_pk_constraint", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnIsMDREnabled.AllowDBNull = false;
                this.columnIsMDREnabled.DefaultValue = false;
                this.columnSecondsToDelayOpen.AllowDBNull = false;
                this.columnSecondsToDelayOpen.DefaultValue = 0;
                this.columnMaxMessagePerSecond.AllowDBNull = false;
                this.columnMaxMessagePerSecond.DefaultValue = 10;
                this.columnFKAutoSyncMinutes.AllowDBNull = false;
                this.columnFKAutoSyncMinutes.DefaultValue = 8;
                this.columnFKMiTAIRunTimeVersion.AllowDBNull = false;
                this.columnFKMiTAIRunTimeVersion.DefaultValue = 3;
                this.columnSMDRComportSettings.AllowDBNull = false;
                this.columnSMDRComportSettings.DefaultValue = "";
                this.columnACDComportSettings.AllowDBNull = false;
                this.columnACDComportSettings.DefaultValue = "";
                this.columnFileAllACDStreamRedundantEvents.AllowDBNull = false;
                this.columnFileAllACDStreamRedundantEvents.DefaultValue = false;
                this.columnIgnoreACDRTSeqErrorsAsRecordErrors.AllowDBNull = false;
                this.columnIgnoreACDRTSeqErrorsAsRecordErrors.DefaultValue = false;
                this.columnFKNode.AllowDBNull = false;
                this.columnRunSimulationMiTAIIsConnected.AllowDBNull = false;
                this.columnRunSimulationMiTAIIsConnected.DefaultValue = false;
                this.columnRunSimulationForThisManyPBXDays.AllowDBNull = false;
                this.columnRunSimulationForThisManyPBXDays.DefaultValue = 5;
                this.columnRunSimulationSpeedAtThisMultiplier.AllowDBNull = false;
                this.columnRunSimulationSpeedAtThisMultiplier.DefaultValue = 3;
                this.columnRunSimulationStartTime.AllowDBNull = false;
                this.columnRunSimulationStartTime.DefaultValue = 32;
                this.columnRunSimulationEndTime.AllowDBNull = false;
                this.columnRunSimulationEndTime.DefaultValue = 64;
                this.columnRunInSimulationMode.AllowDBNull = false;
                this.columnRunInSimulationMode.DefaultValue = false;
                this.columnCalcRingState.AllowDBNull = false;
                this.columnCalcRingState.DefaultValue = false;
                this.columnMiTAIPort.AllowDBNull = false;
                this.columnMiTAIPort.DefaultValue = 8000;
                this.columnHasACDHotDesking.AllowDBNull = false;
                this.columnHasACDHotDesking.DefaultValue = false;
                this.columnMaxMitaiMonitors.AllowDBNull = false;
                this.columnMaxMitaiMonitors.DefaultValue = 500;
                this.columnCreatedOn.AllowDBNull = false;
                this.columnModifiedOn.AllowDBNull = false;
                this.columnIsInGdmMode.AllowDBNull = false;
                this.columnIsInGdmMode.DefaultValue = false;
                this.columnMaxWorkTimerSeconds.AllowDBNull = false;
                this.columnMaxWorkTimerSeconds.DefaultValue = 0;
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
            
            /// <summary>
            ///Removes a tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow row from the collection of rows.
            ///</summary>
            /// <param name="row">
            ///A tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow row.
            ///</param>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovetblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow(tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow row) {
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
                attribute2.FixedValue = "tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable";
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
    }
}
