namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000ACDRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_Node_Attributes_SX2000ACDRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD = ((tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSMDRTraceEnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.IsSMDRTraceEnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.IsSMDRTraceEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMDREnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.IsMDREnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.IsMDREnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is24HourEnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.Is24HourEnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.Is24HourEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool DoCreditNonAnsOutboundCalls {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.DoCreditNonAnsOutboundCallsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.DoCreditNonAnsOutboundCallsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SMDRComportSettings {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.SMDRComportSettingsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.SMDRComportSettingsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ACDComportSettings {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ACDComportSettingsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ACDComportSettingsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ClusterID {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ClusterIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClusterID\' in table \'tblEnterpriseConfig_Node_Attributes_SX2" +
                                "000ACD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ClusterIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool FileAllACDStreamRedundantEvents {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.FileAllACDStreamRedundantEventsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.FileAllACDStreamRedundantEventsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IgnoreACDRTSeqErrorsAsRecordErrors {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.IgnoreACDRTSeqErrorsAsRecordErrorsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.IgnoreACDRTSeqErrorsAsRecordErrorsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNode {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.FKNodeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.FKNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunSimulationForThisManyPBXDays {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationForThisManyPBXDaysColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationForThisManyPBXDaysColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunSimulationSpeedAtThisMultiplier {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationSpeedAtThisMultiplierColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationSpeedAtThisMultiplierColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunSimulationStartTime {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationStartTimeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationStartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunSimulationEndTime {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationEndTimeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationEndTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool RunInSimulationMode {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunInSimulationModeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunInSimulationModeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRedundencyEnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.IsRedundencyEnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.IsRedundencyEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RedundantIP {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RedundantIPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RedundantIP\' in table \'tblEnterpriseConfig_Node_Attributes_SX" +
                                "2000ACD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RedundantIPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CalcRingState {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CalcRingStateColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CalcRingStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TrafficComportSettings {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.TrafficComportSettingsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TrafficComportSettings\' in table \'tblEnterpriseConfig_Node_" +
                                "Attributes_SX2000ACD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.TrafficComportSettingsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string VT100Connection {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.VT100ConnectionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VT100Connection\' in table \'tblEnterpriseConfig_Node_Attribu" +
                                "tes_SX2000ACD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.VT100ConnectionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblEnterpriseConfig_Node_Attributes_SX" +
                                "2000ACD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterpriseConfig_Node_Attributes_S" +
                                "X2000ACD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterpriseConfig_Node_Attr" +
                                "ibutes_SX2000ACD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterpriseConfig_Node_At" +
                                "tributes_SX2000ACD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_A" +
                            "ttributes_SX2000ACD_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_A" +
                            "ttributes_SX2000ACD_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClusterIDNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ClusterIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClusterIDNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ClusterIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRedundantIPNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RedundantIPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRedundantIPNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RedundantIPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTrafficComportSettingsNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.TrafficComportSettingsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTrafficComportSettingsNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.TrafficComportSettingsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVT100ConnectionNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.VT100ConnectionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVT100ConnectionNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.VT100ConnectionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow : global::System.Data.DataRow {
            
            private tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI = ((tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSMDRTraceEnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.IsSMDRTraceEnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.IsSMDRTraceEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is24HourEnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.Is24HourEnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.Is24HourEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMDREnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.IsMDREnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.IsMDREnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool DoCreditNonAnsOutboundCalls {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.DoCreditNonAnsOutboundCallsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.DoCreditNonAnsOutboundCallsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SecondsToDelayOpen {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.SecondsToDelayOpenColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.SecondsToDelayOpenColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaxMessagePerSecond {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.MaxMessagePerSecondColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.MaxMessagePerSecondColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKAutoSyncMinutes {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FKAutoSyncMinutesColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FKAutoSyncMinutesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKMiTAIRunTimeVersion {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FKMiTAIRunTimeVersionColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FKMiTAIRunTimeVersionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SMDRComportSettings {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.SMDRComportSettingsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.SMDRComportSettingsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ACDComportSettings {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.ACDComportSettingsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.ACDComportSettingsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ClusterID {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.ClusterIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClusterID\' in table \'tblEnterpriseConfig_Node_Attributes_SX2000MiTAI\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.ClusterIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool FileAllACDStreamRedundantEvents {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FileAllACDStreamRedundantEventsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FileAllACDStreamRedundantEventsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IgnoreACDRTSeqErrorsAsRecordErrors {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.IgnoreACDRTSeqErrorsAsRecordErrorsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.IgnoreACDRTSeqErrorsAsRecordErrorsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNode {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FKNodeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FKNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool RunSimulationMiTAIIsConnected {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationMiTAIIsConnectedColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationMiTAIIsConnectedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunSimulationForThisManyPBXDays {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationForThisManyPBXDaysColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationForThisManyPBXDaysColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunSimulationSpeedAtThisMultiplier {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationSpeedAtThisMultiplierColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationSpeedAtThisMultiplierColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunSimulationStartTime {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationStartTimeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationStartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunSimulationEndTime {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationEndTimeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunSimulationEndTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunInSimulationMode {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunInSimulationModeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RunInSimulationModeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRedundencyEnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.IsRedundencyEnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.IsRedundencyEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RedundantIP {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RedundantIPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RedundantIP\' in table \'tblEnterpriseConfig_Node_Attributes_" +
                                "SX2000MiTAI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.RedundantIPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CalcRingState {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.CalcRingStateColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.CalcRingStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MiTAIPort {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.MiTAIPortColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.MiTAIPortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MiTAIIP {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.MiTAIIPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MiTAIIP\' in table \'tblEnterpriseConfig_Node_Attributes_SX2000MiT" +
                                "AI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.MiTAIIPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TrafficComportSettings {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.TrafficComportSettingsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TrafficComportSettings\' in table \'tblEnterpriseConfig_No" +
                                "de_Attributes_SX2000MiTAI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.TrafficComportSettingsColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
