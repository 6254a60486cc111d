#pragma warning disable 1591

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSVA : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMDREnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IsMDREnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IsMDREnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool DoCreditNonAnsOutboundCalls {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.DoCreditNonAnsOutboundCallsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.DoCreditNonAnsOutboundCallsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SecondsToDelayOpen {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.SecondsToDelayOpenColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.SecondsToDelayOpenColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaxMessagePerSecond {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MaxMessagePerSecondColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MaxMessagePerSecondColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKAutoSyncMinutes {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKAutoSyncMinutesColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKAutoSyncMinutesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKMiTAIRunTimeVersion {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKMiTAIRunTimeVersionColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKMiTAIRunTimeVersionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SMDRComportSettings {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.SMDRComportSettingsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.SMDRComportSettingsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ACDComportSettings {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ACDComportSettingsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ACDComportSettingsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ClusterID {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ClusterIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClusterID\' in table \'tblEnterpriseConfig_Node_Attributes_3300ICP" +
                                "MiTAI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ClusterIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool FileAllACDStreamRedundantEvents {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FileAllACDStreamRedundantEventsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FileAllACDStreamRedundantEventsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IgnoreACDRTSeqErrorsAsRecordErrors {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IgnoreACDRTSeqErrorsAsRecordErrorsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IgnoreACDRTSeqErrorsAsRecordErrorsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNode {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKNodeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool RunSimulationMiTAIIsConnected {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationMiTAIIsConnectedColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationMiTAIIsConnectedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunSimulationForThisManyPBXDays {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationForThisManyPBXDaysColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationForThisManyPBXDaysColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunSimulationSpeedAtThisMultiplier {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationSpeedAtThisMultiplierColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationSpeedAtThisMultiplierColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunSimulationStartTime {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationStartTimeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationStartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunSimulationEndTime {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationEndTimeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationEndTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool RunInSimulationMode {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunInSimulationModeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunInSimulationModeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CalcRingState {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CalcRingStateColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CalcRingStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MiTAIPort {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MiTAIPortColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MiTAIPortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TrafficComportSettings {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.TrafficComportSettingsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TrafficComportSettings\' in table \'tblEnterpriseConfig_Node_At" +
                                "tributes_3300ICPMiTAI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.TrafficComportSettingsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTA" +
                            "I_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTA" +
                            "I_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClusterIDNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ClusterIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClusterIDNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ClusterIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTrafficComportSettingsNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.TrafficComportSettingsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTrafficComportSettingsNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.TrafficComportSettingsColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_Node_Attributes_ICP3300Row : global::System.Data.DataRow {
            private tblEnterpriseConfig_Node_Attributes_ICP3300DataTable tabletblEnterpriseConfig_Node_Attributes_ICP3300;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_Node_Attributes_ICP3300Row(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblEnterpriseConfig_Node_Attributes_ICP3300 = ((tblEnterpriseConfig_Node_Attributes_ICP3300DataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSMDRTraceEnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.IsSMDRTraceEnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.IsSMDRTraceEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is24HourEnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.Is24HourEnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.Is24HourEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMDREnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.IsMDREnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.IsMDREnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool DoCreditNonAnsOutboundCalls {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.DoCreditNonAnsOutboundCallsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.DoCreditNonAnsOutboundCallsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SMDRComportSettings {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.SMDRComportSettingsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.SMDRComportSettingsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ACDComportSettings {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.ACDComportSettingsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.ACDComportSettingsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ClusterID {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.ClusterIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClusterID\' in table \'tblEnterpriseConfig_Node_Attributes_ICP" +
                                "3300\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.ClusterIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool FileAllACDStreamRedundantEvents {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.FileAllACDStreamRedundantEventsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.FileAllACDStreamRedundantEventsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IgnoreACDRTSeqErrorsAsRecordErrors {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.IgnoreACDRTSeqErrorsAsRecordErrorsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.IgnoreACDRTSeqErrorsAsRecordErrorsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNode {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.FKNodeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.FKNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunSimulationForThisManyPBXDays {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.RunSimulationForThisManyPBXDaysColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.RunSimulationForThisManyPBXDaysColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunSimulationSpeedAtThisMultiplier {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.RunSimulationSpeedAtThisMultiplierColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.RunSimulationSpeedAtThisMultiplierColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunSimulationStartTime {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.RunSimulationStartTimeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.RunSimulationStartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunSimulationEndTime {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.RunSimulationEndTimeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.RunSimulationEndTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool RunInSimulationMode {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.RunInSimulationModeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.RunInSimulationModeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CalcRingState {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.CalcRingStateColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.CalcRingStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TrafficComportSettings {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.TrafficComportSettingsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TrafficComportSettings\' in table \'tblEnterpriseConfig_Node_At" +
                                "tributes_ICP3300\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.TrafficComportSettingsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_ICP3300_fk_" +
                            "constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_ICP3300_fk_" +
                            "constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClusterIDNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.ClusterIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClusterIDNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.ClusterIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTrafficComportSettingsNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.TrafficComportSettingsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTrafficComportSettingsNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.TrafficComportSettingsColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000ACDRow : global::System.Data.DataRow {
            private tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable tabletblEnterpriseConfig_Node_Attributes_SX2000ACD;
            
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
                        throw new global::System.Data.StrongTypingException("The value for column \'ClusterID\' in table \'tblEnterpriseConfig_Node_Attributes_SX20" +
                                "00ACD\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'RedundantIP\' in table \'tblEnterpriseConfig_Node_Attributes" +
                                "_SX2000ACD\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'TrafficComportSettings\' in table \'tblEnterpriseConfig_Node_At" +
                                "tributes_SX2000ACD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.TrafficComportSettingsColumn] = value;
                }
            }
       }
    }
}

#pragma warning restore 1591
