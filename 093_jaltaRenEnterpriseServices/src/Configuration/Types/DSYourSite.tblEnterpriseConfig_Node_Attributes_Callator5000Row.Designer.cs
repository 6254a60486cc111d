#pragma warning disable 1591

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    
    public partial class DSYourSite : global::System.Data.DataSet
    {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblEnterpriseConfig_Node_Attributes_SX200RTRow : global::System.Data.DataRow
        {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKNode {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.FKNodeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.FKNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunSimulationForThisManyPBXDays {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunSimulationForThisManyPBXDaysColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunSimulationForThisManyPBXDaysColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunSimulationSpeedAtThisMultiplier {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunSimulationSpeedAtThisMultiplierColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunSimulationSpeedAtThisMultiplierColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunSimulationStartTime {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunSimulationStartTimeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunSimulationStartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunSimulationEndTime {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunSimulationEndTimeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunSimulationEndTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool RunInSimulationMode {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunInSimulationModeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunInSimulationModeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CalcRingState {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.CalcRingStateColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.CalcRingStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TrafficComportSettings {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.TrafficComportSettingsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TrafficComportSettings\' in table \'tblEnterpriseConfig_Node_Attr" +
                                "ibutes_SX200RT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.TrafficComportSettingsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ClusterID {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ClusterIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClusterID\' in table \'tblEnterpriseConfig_Node_Attributes_SX200" +
                                "RT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ClusterIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is24HourClockFormat {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.Is24HourClockFormatColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.Is24HourClockFormatColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblEnterpriseConfig_Node_Attributes_SX" +
                                "200RT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterpriseConfig_Node_Attributes_S" +
                                "X200RT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterpriseConfig_Node_Attri" +
                                "butes_SX200RT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterpriseConfig_Node_Att" +
                                "ributes_SX200RT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTrafficComportSettingsNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.TrafficComportSettingsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTrafficComportSettingsNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.TrafficComportSettingsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClusterIDNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ClusterIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClusterIDNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ClusterIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_Node_Attributes_Callator5000Row : global::System.Data.DataRow
        {
            
            private tblEnterpriseConfig_Node_Attributes_Callator5000DataTable tabletblEnterpriseConfig_Node_Attributes_Callator5000;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_Node_Attributes_Callator5000Row(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblEnterpriseConfig_Node_Attributes_Callator5000 = ((tblEnterpriseConfig_Node_Attributes_Callator5000DataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTraceEnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.IsTraceEnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.IsTraceEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is24HourEnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.Is24HourEnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.Is24HourEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool DoCreditNonAnsOutboundCalls {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.DoCreditNonAnsOutboundCallsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.DoCreditNonAnsOutboundCallsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ConnectionString {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.ConnectionStringColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.ConnectionStringColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GatewayID {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.GatewayIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GatewayID\' in table \'tblEnterpriseConfig_Node_Attributes_In" +
                                "tertel5000\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.GatewayIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool FileAllACDStreamRedundantEvents {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.FileAllACDStreamRedundantEventsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.FileAllACDStreamRedundantEventsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IgnoreStreamSequenceNumberErrors {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.IgnoreStreamSequenceNumberErrorsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.IgnoreStreamSequenceNumberErrorsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKNode {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.FKNodeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.FKNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunSimulationForThisManyPBXDays {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunSimulationForThisManyPBXDaysColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunSimulationForThisManyPBXDaysColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunSimulationSpeedAtThisMultiplier {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunSimulationSpeedAtThisMultiplierColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunSimulationSpeedAtThisMultiplierColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunSimulationStartTime {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunSimulationStartTimeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunSimulationStartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RunSimulationEndTime {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunSimulationEndTimeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunSimulationEndTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool RunInSimulationMode {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunInSimulationModeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunInSimulationModeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CalcRingState {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.CalcRingStateColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.CalcRingStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MkbDndStartOnlyAfterCallIsOver {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.MkbDndStartOnlyAfterCallIsOverColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.MkbDndStartOnlyAfterCallIsOverColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblEnterpriseConfig_Node_Attributes_I" +
                                "ntertel5000\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterpriseConfig_Node_Attributes" +
                                "_Callator5000\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterpriseConfig_Node_At" +
                                "tributes_Callator5000\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterpriseConfig_Node_A" +
                                "ttributes_Callator5000\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Callator5000_" +
                            "fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Callator5000_" +
                            "fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGatewayIDNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.GatewayIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGatewayIDNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.GatewayIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
    }
}
