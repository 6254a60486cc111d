namespace jaltaRen.Application.Data.Configuration {
    using System.Diagnostics;
    using System.Data;

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_AlarmStatusRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastTimeClearTriggeredNull() {
                this[this.tabletblConfig_AlarmStatus.LastTimeClearTriggeredColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAlarmedConfigItemsNull() {
                return this.IsNull(this.tabletblConfig_AlarmStatus.AlarmedConfigItemsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAlarmedConfigItemsNull() {
                this[this.tabletblConfig_AlarmStatus.AlarmedConfigItemsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_AlarmStatus.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_AlarmStatus.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_AlarmStatus.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_AlarmStatus.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_AlarmStatus.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_AlarmStatus.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_AlarmStatus.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_AlarmStatus.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblLookup_AlarmFieldsByDeviceTypeRow : global::System.Data.DataRow {
            
            private tblLookup_AlarmFieldsByDeviceTypeDataTable tabletblLookup_AlarmFieldsByDeviceType;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblLookup_AlarmFieldsByDeviceTypeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblLookup_AlarmFieldsByDeviceType = ((tblLookup_AlarmFieldsByDeviceTypeDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Pkey {
                get {
                    return ((int)(this[this.tabletblLookup_AlarmFieldsByDeviceType.PkeyColumn]));
                }
                set {
                    this[this.tabletblLookup_AlarmFieldsByDeviceType.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKDeviceType {
                get {
                    return ((int)(this[this.tabletblLookup_AlarmFieldsByDeviceType.FKDeviceTypeColumn]));
                }
                set {
                    this[this.tabletblLookup_AlarmFieldsByDeviceType.FKDeviceTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FieldName {
                get {
                    return ((string)(this[this.tabletblLookup_AlarmFieldsByDeviceType.FieldNameColumn]));
                }
                set {
                    this[this.tabletblLookup_AlarmFieldsByDeviceType.FieldNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AppliesToInteractionPerAlarm {
                get {
                    return ((bool)(this[this.tabletblLookup_AlarmFieldsByDeviceType.AppliesToInteractionPerAlarmColumn]));
                }
                set {
                    this[this.tabletblLookup_AlarmFieldsByDeviceType.AppliesToInteractionPerAlarmColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblLookup_AlarmFieldsByDeviceType.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblLookup_AlarmFieldsByDeviceType.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblLookup_AlarmFieldsByDeviceType.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblLookup_AlarmFieldsByDeviceType\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblLookup_AlarmFieldsByDeviceType.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblLookup_AlarmFieldsByDeviceType.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblLookup_AlarmFieldsByDeviceType.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblLookup_AlarmFieldsByDeviceType.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblLookup_AlarmFieldsByDeviceType\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblLookup_AlarmFieldsByDeviceType.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblLookup_AlarmFieldsByDeviceType.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblLookup_AlarmFieldsByDeviceType" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblLookup_AlarmFieldsByDeviceType.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblLookup_AlarmFieldsByDeviceType.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblLookup_AlarmFieldsByDeviceType" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblLookup_AlarmFieldsByDeviceType.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblLookup_AlarmFieldsByDeviceType.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblLookup_AlarmFieldsByDeviceType.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblLookup_AlarmFieldsByDeviceType.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblLookup_AlarmFieldsByDeviceType.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblLookup_AlarmFieldsByDeviceType.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblLookup_AlarmFieldsByDeviceType.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblLookup_AlarmFieldsByDeviceType.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblLookup_AlarmFieldsByDeviceType.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class AgentShiftRow : global::System.Data.DataRow {
            
            private AgentShiftDataTable tableAgentShift;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AgentShiftRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableAgentShift = ((AgentShiftDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tableAgentShift.PkeyColumn]));
                }
                set {
                    this[this.tableAgentShift.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid MediaServer {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableAgentShift.MediaServerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MediaServer\' in table \'AgentShift\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentShift.MediaServerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tableAgentShift.ReportingColumn]));
                }
                set {
                    this[this.tableAgentShift.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Extension {
                get {
                    return ((string)(this[this.tableAgentShift.ExtensionColumn]));
                }
                set {
                    this[this.tableAgentShift.ExtensionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LogOnTime {
                get {
                    return ((global::System.DateTime)(this[this.tableAgentShift.LogOnTimeColumn]));
                }
                set {
                    this[this.tableAgentShift.LogOnTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LogOffTime {
                get {
                    return ((global::System.DateTime)(this[this.tableAgentShift.LogOffTimeColumn]));
                }
                set {
                    this[this.tableAgentShift.LogOffTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan ShiftDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentShift.ShiftDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(@"The value for column 'ShiftDuration' in table 'AgentShift' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentShift.ShiftDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan DNDDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentShift.DNDDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DNDDuration\' in table \'AgentShift\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentShift.DNDDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan MakeBusyDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentShift.MakeBusyDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MakeBusyDuration\' in table \'AgentShift\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentShift.MakeBusyDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan WorkTimerDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentShift.WorkTimerDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WorkTimerDuration\' in table \'AgentShift\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentShift.WorkTimerDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan ACDDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentShift.ACDDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ACDDuration\' in table \'AgentShift\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentShift.ACDDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan HoldACDDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentShift.HoldACDDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HoldACDDuration\' in table \'AgentShift\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentShift.HoldACDDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan NonACDDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentShift.NonACDDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NonACDDuration\' in table \'AgentShift\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentShift.NonACDDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan HoldNonACDDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentShift.HoldNonACDDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HoldNonACDDuration\' in table \'AgentShift\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentShift.HoldNonACDDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan OutDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentShift.OutDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutDuration\' in table \'AgentShift\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentShift.OutDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan HoldOutDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentShift.HoldOutDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HoldOutDuration\' in table \'AgentShift\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentShift.HoldOutDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DNDCount {
                get {
                    return ((int)(this[this.tableAgentShift.DNDCountColumn]));
                }
                set {
                    this[this.tableAgentShift.DNDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MKBCount {
                get {
                    return ((int)(this[this.tableAgentShift.MKBCountColumn]));
                }
                set {
                    this[this.tableAgentShift.MKBCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ACDCount {
                get {
                    return ((int)(this[this.tableAgentShift.ACDCountColumn]));
                }
                set {
                    this[this.tableAgentShift.ACDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ShortACDCount {
                get {
                    return ((int)(this[this.tableAgentShift.ShortACDCountColumn]));
                }
                set {
                    this[this.tableAgentShift.ShortACDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HoldACDCount {
                get {
                    return ((int)(this[this.tableAgentShift.HoldACDCountColumn]));
                }
                set {
                    this[this.tableAgentShift.HoldACDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NonACDCount {
                get {
                    return ((int)(this[this.tableAgentShift.NonACDCountColumn]));
                }
                set {
                    this[this.tableAgentShift.NonACDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HoldNonACDCount {
                get {
                    return ((int)(this[this.tableAgentShift.HoldNonACDCountColumn]));
                }
                set {
                    this[this.tableAgentShift.HoldNonACDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OutCount {
                get {
                    return ((int)(this[this.tableAgentShift.OutCountColumn]));
                }
                set {
                    this[this.tableAgentShift.OutCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HoldOutCount {
                get {
                    return ((int)(this[this.tableAgentShift.HoldOutCountColumn]));
                }
                set {
                    this[this.tableAgentShift.HoldOutCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sbyte AgentState {
                get {
                    return ((sbyte)(this[this.tableAgentShift.AgentStateColumn]));
                }
                set {
                    this[this.tableAgentShift.AgentStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan AvgHandle {
                get {
                    return ((global::System.TimeSpan)(this[this.tableAgentShift.AvgHandleColumn]));
                }
                set {
                    this[this.tableAgentShift.AvgHandleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public float CallsPerHour {
                get {
                    return ((float)(this[this.tableAgentShift.CallsPerHourColumn]));
                }
                set {
                    this[this.tableAgentShift.CallsPerHourColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSecondary {
                get {
                    return ((bool)(this[this.tableAgentShift.IsSecondaryColumn]));
                }
                set {
                    this[this.tableAgentShift.IsSecondaryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AgentUnavailablePercent {
                get {
                    return ((int)(this[this.tableAgentShift.AgentUnavailablePercentColumn]));
                }
                set {
                    this[this.tableAgentShift.AgentUnavailablePercentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan Occupancy {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentShift.OccupancyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Occupancy\' in table \'AgentShift\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentShift.OccupancyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan ExternalHandleDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentShift.ExternalHandleDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExternalHandleDuration\' in table \'AgentShift\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentShift.ExternalHandleDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan AgentStateTalkDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentShift.AgentStateTalkDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AgentStateTalkDuration\' in table \'AgentShift\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentShift.AgentStateTalkDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan AgentStateIdleDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentShift.AgentStateIdleDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AgentStateIdleDuration\' in table \'AgentShift\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentShift.AgentStateIdleDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan LoggedInNotPresentDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentShift.LoggedInNotPresentDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LoggedInNotPresentDuration\' in table \'AgentShift\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentShift.LoggedInNotPresentDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ExternalInboundCount {
                get {
                    try {
                        return ((int)(this[this.tableAgentShift.ExternalInboundCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExternalInboundCount\' in table \'AgentShift\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentShift.ExternalInboundCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ExternalOutboundCount {
                get {
                    try {
                        return ((int)(this[this.tableAgentShift.ExternalOutboundCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExternalOutboundCount\' in table \'AgentShift\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentShift.ExternalOutboundCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime EventStartedAt {
                get {
                    return ((global::System.DateTime)(this[this.tableAgentShift.EventStartedAtColumn]));
                }
                set {
                    this[this.tableAgentShift.EventStartedAtColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FirstName {
                get {
                    return ((string)(this[this.tableAgentShift.FirstNameColumn]));
                }
                set {
                    this[this.tableAgentShift.FirstNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LastName {
                get {
                    return ((string)(this[this.tableAgentShift.LastNameColumn]));
                }
                set {
                    this[this.tableAgentShift.LastNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FullName {
                get {
                    try {
                        return ((string)(this[this.tableAgentShift.FullNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FullName\' in table \'AgentShift\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentShift.FullNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MediaServerType {
                get {
                    return ((int)(this[this.tableAgentShift.MediaServerTypeColumn]));
                }
                set {
                    this[this.tableAgentShift.MediaServerTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AgentStateRow AgentStateRow {
                get {
                    return ((AgentStateRow)(this.GetParentRow(this.Table.ParentRelations["FK_AgentState_AgentShift"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_AgentState_AgentShift"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMediaServerNull() {
                return this.IsNull(this.tableAgentShift.MediaServerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMediaServerNull() {
                this[this.tableAgentShift.MediaServerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShiftDurationNull() {
                return this.IsNull(this.tableAgentShift.ShiftDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShiftDurationNull() {
                this[this.tableAgentShift.ShiftDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDNDDurationNull() {
                return this.IsNull(this.tableAgentShift.DNDDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDNDDurationNull() {
                this[this.tableAgentShift.DNDDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMakeBusyDurationNull() {
                return this.IsNull(this.tableAgentShift.MakeBusyDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMakeBusyDurationNull() {
                this[this.tableAgentShift.MakeBusyDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWorkTimerDurationNull() {
                return this.IsNull(this.tableAgentShift.WorkTimerDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWorkTimerDurationNull() {
                this[this.tableAgentShift.WorkTimerDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsACDDurationNull() {
                return this.IsNull(this.tableAgentShift.ACDDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetACDDurationNull() {
                this[this.tableAgentShift.ACDDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHoldACDDurationNull() {
                return this.IsNull(this.tableAgentShift.HoldACDDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHoldACDDurationNull() {
                this[this.tableAgentShift.HoldACDDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNonACDDurationNull() {
                return this.IsNull(this.tableAgentShift.NonACDDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNonACDDurationNull() {
                this[this.tableAgentShift.NonACDDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHoldNonACDDurationNull() {
                return this.IsNull(this.tableAgentShift.HoldNonACDDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHoldNonACDDurationNull() {
                this[this.tableAgentShift.HoldNonACDDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutDurationNull() {
                return this.IsNull(this.tableAgentShift.OutDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutDurationNull() {
                this[this.tableAgentShift.OutDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHoldOutDurationNull() {
                return this.IsNull(this.tableAgentShift.HoldOutDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHoldOutDurationNull() {
                this[this.tableAgentShift.HoldOutDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOccupancyNull() {
                return this.IsNull(this.tableAgentShift.OccupancyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOccupancyNull() {
                this[this.tableAgentShift.OccupancyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExternalHandleDurationNull() {
                return this.IsNull(this.tableAgentShift.ExternalHandleDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExternalHandleDurationNull() {
                this[this.tableAgentShift.ExternalHandleDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAgentStateTalkDurationNull() {
                return this.IsNull(this.tableAgentShift.AgentStateTalkDurationColumn);
            }
        }
    }
}
