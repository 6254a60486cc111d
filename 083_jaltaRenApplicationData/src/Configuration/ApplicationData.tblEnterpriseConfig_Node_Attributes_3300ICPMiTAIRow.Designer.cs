namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblEnterpriseConfig_EnterpriseRow : global::System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUPiQEnabledNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.UPiQEnabledColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVWMDefaultDestinationNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.VWMDefaultDestinationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVWMDefaultDestinationNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.VWMDefaultDestinationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMisyncFKDefaultScheduleNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.MisyncFKDefaultScheduleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMisyncFKDefaultScheduleNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.MisyncFKDefaultScheduleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMediaDirectoryNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.MediaDirectoryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMediaDirectoryNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.MediaDirectoryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGlobalResilientDNNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.GlobalResilientDNColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGlobalResilientDNNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.GlobalResilientDNColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLanguageNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.LanguageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLanguageNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.LanguageColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUseSiteBasedSecurityNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.UseSiteBasedSecurityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUseSiteBasedSecurityNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.UseSiteBasedSecurityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExternalIPNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ExternalIPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExternalIPNull() {
                this[this.tabletblEnterpriseConfig_Enterprise.ExternalIPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationData.tblEnterpriseConfig_SiteRow[] GettblEnterpriseConfig_SiteRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint"] == null)) {
                    return new ApplicationData.tblEnterpriseConfig_SiteRow[0];
                }
                else {
                    return ((ApplicationData.tblEnterpriseConfig_SiteRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow : global::System.Data.DataRow {
            
            private tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI = ((tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PkeyColumn] = value;
                }
            }
            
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
                        throw new global::System.Data.StrongTypingException("The value for column \'ClusterID\' in table \'tblEnterpriseConfig_Node_Attributes_3300ICPMiT" +
                                "AI\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'TrafficComportSettings\' in table \'tblEnterpriseConfig_Node_A" +
                                "ttributes_3300ICPMiTAI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.TrafficComportSettingsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool HasACDHotDesking {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.HasACDHotDeskingColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.HasACDHotDeskingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPAddress_SCR1 {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IPAddress_SCR1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPAddress_SCR1\' in table \'tblEnterpriseConfig_Node_Attrib" +
                                "utes_3300ICPMiTAI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IPAddress_SCR1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPAddress_SCR2 {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IPAddress_SCR2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPAddress_SCR2\' in table \'tblEnterpriseConfig_Node_Attrib" +
                                "utes_3300ICPMiTAI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IPAddress_SCR2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaxMitaiMonitors {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MaxMitaiMonitorsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MaxMitaiMonitorsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ClusterIdDigits {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ClusterIdDigitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClusterIdDigits\' in table \'tblEnterpriseConfig_Node_Attrib" +
                                "utes_3300ICPMiTAI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ClusterIdDigitsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblEnterpriseConfig_Node_Attributes_33" +
                                "00ICPMiTAI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterpriseConfig_Node_Attributes" +
                                "_3300ICPMiTAI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterpriseConfig_Node_At" +
                                "tributes_3300ICPMiTAI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterpriseConfig_Node_A" +
                                "ttributes_3300ICPMiTAI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInGdmMode {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IsInGdmModeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IsInGdmModeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PbxVersion {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PbxVersionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PbxVersion\' in table \'tblEnterpriseConfig_Node_Attributes" +
                                "_3300ICPMiTAI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PbxVersionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaxWorkTimerSeconds {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MaxWorkTimerSecondsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MaxWorkTimerSecondsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PrimaryNodeId {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PrimaryNodeIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PrimaryNodeId\' in table \'tblEnterpriseConfig_Node_Attrib" +
                                "utes_3300ICPMiTAI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PrimaryNodeIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationData.tblLookup_TimeIntervalRow tblLookup_TimeIntervalRow {
                get {
                    return ((ApplicationData.tblLookup_TimeIntervalRow)(this.GetParentRow(this.Table.ParentRelations["tblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk" +
                                "_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk" +
                            "_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationData.tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((ApplicationData.tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiT" +
                                "AI_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiT" +
                            "AI_fk_constraint"]);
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
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPAddress_SCR1Null() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IPAddress_SCR1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPAddress_SCR1Null() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IPAddress_SCR1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPAddress_SCR2Null() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IPAddress_SCR2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPAddress_SCR2Null() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IPAddress_SCR2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClusterIdDigitsNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ClusterIdDigitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClusterIdDigitsNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ClusterIdDigitsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPbxVersionNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PbxVersionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPbxVersionNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PbxVersionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrimaryNodeIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PrimaryNodeIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrimaryNodeIdNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PrimaryNodeIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeRow : global::System.Data.DataRow {
            
            private tblEnterpriseConfig_Node_Attributes_ExchangeDataTable tabletblEnterpriseConfig_Node_Attributes_Exchange;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_Node_Attributes_ExchangeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblEnterpriseConfig_Node_Attributes_Exchange = ((tblEnterpriseConfig_Node_Attributes_ExchangeDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DeleteAgentSentOlderThan {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.DeleteAgentSentOlderThanColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.DeleteAgentSentOlderThanColumn] = value;
                }
            }
        }
    }
}
