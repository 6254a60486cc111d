namespace jaltaRen.Application.Data.Configuration {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_AgentRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Agent.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Agent.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Agent.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Agent.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKCOSNull() {
                return this.IsNull(this.tabletblConfig_Agent.FKCOSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKCOSNull() {
                this[this.tabletblConfig_Agent.FKCOSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKCORNull() {
                return this.IsNull(this.tabletblConfig_Agent.FKCORColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKCORNull() {
                this[this.tabletblConfig_Agent.FKCORColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Agent.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Agent.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Agent.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Agent.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegratedSoftphonePasswordNull() {
                return this.IsNull(this.tabletblConfig_Agent.IntegratedSoftphonePasswordColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegratedSoftphonePasswordNull() {
                this[this.tabletblConfig_Agent.IntegratedSoftphonePasswordColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKGatewayMediaServerNull() {
                return this.IsNull(this.tabletblConfig_Agent.FKGatewayMediaServerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKGatewayMediaServerNull() {
                this[this.tabletblConfig_Agent.FKGatewayMediaServerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupMembersRow[] GettblConfig_AgentGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_AgentGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_AgentGroupMembersRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentRow[] GettblConfig_AgentRows() {
                if ((this.Table.ChildRelations["tblConfig_Agent_tblConfig_Agent_fk_constraint"] == null)) {
                    return new tblConfig_AgentRow[0];
                }
                else {
                    return ((tblConfig_AgentRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_Agent_tblConfig_Agent_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class AgentStateRow : global::System.Data.DataRow {
            
            private AgentStateDataTable tableAgentState;
            
            public tblConfig_AgentRow GetConfigRow() {
                return ((ApplicationData)(this.Table.DataSet)).tblConfig_Agent.FindByPkey(this.Pkey);
            }
            
            public jaltaRen.Application.Data.RealTime.Statistics.CurrentState GetCurrentState() {
                return (jaltaRen.Application.Data.RealTime.Statistics.CurrentState)(this.CurrentState);
            }
            
            public global::System.Collections.ObjectModel.ObservableCollection<System.Guid> ObservablePresentInGroups {
                get {
                    return this.PresentInGroups as global::System.Collections.ObjectModel.ObservableCollection<System.Guid>;
                }
                set {
                    this.PresentInGroups = value;
                }
            }
            
            public global::System.Collections.ObjectModel.ObservableCollection<string> ObservableConversationIds {
                get {
                    return this.ConversationIds as global::System.Collections.ObjectModel.ObservableCollection<string>;
                }
                set {
                    this.ConversationIds = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AgentStateRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableAgentState = ((AgentStateDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tableAgentState.PkeyColumn]));
                }
                set {
                    this[this.tableAgentState.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sbyte AvailableState {
                get {
                    return ((sbyte)(this[this.tableAgentState.AvailableStateColumn]));
                }
                set {
                    this[this.tableAgentState.AvailableStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sbyte EventState {
                get {
                    return ((sbyte)(this[this.tableAgentState.EventStateColumn]));
                }
                set {
                    this[this.tableAgentState.EventStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Extension {
                get {
                    return ((string)(this[this.tableAgentState.ExtensionColumn]));
                }
                set {
                    this[this.tableAgentState.ExtensionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Path {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableAgentState.PathColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Path\' in table \'AgentState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentState.PathColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sbyte MakeBusyCode {
                get {
                    return ((sbyte)(this[this.tableAgentState.MakeBusyCodeColumn]));
                }
                set {
                    this[this.tableAgentState.MakeBusyCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime EventStartedAt {
                get {
                    return ((global::System.DateTime)(this[this.tableAgentState.EventStartedAtColumn]));
                }
                set {
                    this[this.tableAgentState.EventStartedAtColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSecondary {
                get {
                    return ((bool)(this[this.tableAgentState.IsSecondaryColumn]));
                }
                set {
                    this[this.tableAgentState.IsSecondaryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IMState {
                get {
                    return ((int)(this[this.tableAgentState.IMStateColumn]));
                }
                set {
                    this[this.tableAgentState.IMStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CallerName {
                get {
                    return ((string)(this[this.tableAgentState.CallerNameColumn]));
                }
                set {
                    this[this.tableAgentState.CallerNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CallerPhoneNumber {
                get {
                    return ((string)(this[this.tableAgentState.CallerPhoneNumberColumn]));
                }
                set {
                    this[this.tableAgentState.CallerPhoneNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DNIS {
                get {
                    return ((string)(this[this.tableAgentState.DNISColumn]));
                }
                set {
                    this[this.tableAgentState.DNISColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CollectedDigits {
                get {
                    return ((string)(this[this.tableAgentState.CollectedDigitsColumn]));
                }
                set {
                    this[this.tableAgentState.CollectedDigitsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CallCost {
                get {
                    return ((decimal)(this[this.tableAgentState.CallCostColumn]));
                }
                set {
                    this[this.tableAgentState.CallCostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CallEstablishedOn {
                get {
                    return ((global::System.DateTime)(this[this.tableAgentState.CallEstablishedOnColumn]));
                }
                set {
                    this[this.tableAgentState.CallEstablishedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTollFraud {
                get {
                    return ((bool)(this[this.tableAgentState.IsTollFraudColumn]));
                }
                set {
                    this[this.tableAgentState.IsTollFraudColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool OutOfService {
                get {
                    return ((bool)(this[this.tableAgentState.OutOfServiceColumn]));
                }
                set {
                    this[this.tableAgentState.OutOfServiceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sbyte DNDCode {
                get {
                    return ((sbyte)(this[this.tableAgentState.DNDCodeColumn]));
                }
                set {
                    this[this.tableAgentState.DNDCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DNDNotes {
                get {
                    return ((string)(this[this.tableAgentState.DNDNotesColumn]));
                }
                set {
                    this[this.tableAgentState.DNDNotesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal TollFraudThreshold {
                get {
                    return ((decimal)(this[this.tableAgentState.TollFraudThresholdColumn]));
                }
                set {
                    this[this.tableAgentState.TollFraudThresholdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ClassificationCodeEntered {
                get {
                    return ((bool)(this[this.tableAgentState.ClassificationCodeEnteredColumn]));
                }
                set {
                    this[this.tableAgentState.ClassificationCodeEnteredColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IMStateText {
                get {
                    return ((string)(this[this.tableAgentState.IMStateTextColumn]));
                }
                set {
                    this[this.tableAgentState.IMStateTextColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SilentMonitorState {
                get {
                    try {
                        return ((short)(this[this.tableAgentState.SilentMonitorStateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SilentMonitorState\' in table \'AgentState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentState.SilentMonitorStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SilentMonitorStateText {
                get {
                    try {
                        return ((string)(this[this.tableAgentState.SilentMonitorStateTextColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SilentMonitorStateText\' in table \'AgentState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentState.SilentMonitorStateTextColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FirstName {
                get {
                    return ((string)(this[this.tableAgentState.FirstNameColumn]));
                }
                set {
                    this[this.tableAgentState.FirstNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LastName {
                get {
                    return ((string)(this[this.tableAgentState.LastNameColumn]));
                }
                set {
                    this[this.tableAgentState.LastNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FullName {
                get {
                    return ((string)(this[this.tableAgentState.FullNameColumn]));
                }
                set {
                    this[this.tableAgentState.FullNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tableAgentState.ReportingColumn]));
                }
                set {
                    this[this.tableAgentState.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FullNameReverse {
                get {
                    return ((string)(this[this.tableAgentState.FullNameReverseColumn]));
                }
                set {
                    this[this.tableAgentState.FullNameReverseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NickName {
                get {
                    try {
                        return ((string)(this[this.tableAgentState.NickNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NickName\' in table \'AgentState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentState.NickNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LogOnTime {
                get {
                    return ((global::System.DateTime)(this[this.tableAgentState.LogOnTimeColumn]));
                }
                set {
                    this[this.tableAgentState.LogOnTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LogOffTime {
                get {
                    return ((global::System.DateTime)(this[this.tableAgentState.LogOffTimeColumn]));
                }
                set {
                    this[this.tableAgentState.LogOffTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan ShiftDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentState.ShiftDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShiftDuration\' in table \'AgentState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentState.ShiftDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan DNDDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentState.DNDDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DNDDuration\' in table \'AgentState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentState.DNDDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan MakeBusyDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentState.MakeBusyDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MakeBusyDuration\' in table \'AgentState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentState.MakeBusyDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan WorkTimerDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentState.WorkTimerDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WorkTimerDuration\' in table \'AgentState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentState.WorkTimerDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan ACDDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentState.ACDDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ACDDuration\' in table \'AgentState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentState.ACDDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan HoldACDDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentState.HoldACDDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HoldACDDuration\' in table \'AgentState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentState.HoldACDDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan NonACDDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentState.NonACDDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NonACDDuration\' in table \'AgentState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentState.NonACDDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan HoldNonACDDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentState.HoldNonACDDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HoldNonACDDuration\' in table \'AgentState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentState.HoldNonACDDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan OutDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentState.OutDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutDuration\' in table \'AgentState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentState.OutDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan HoldOutDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentState.HoldOutDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HoldOutDuration\' in table \'AgentState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentState.HoldOutDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DNDCount {
                get {
                    return ((int)(this[this.tableAgentState.DNDCountColumn]));
                }
                set {
                    this[this.tableAgentState.DNDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MKBCount {
                get {
                    return ((int)(this[this.tableAgentState.MKBCountColumn]));
                }
                set {
                    this[this.tableAgentState.MKBCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ACDCount {
                get {
                    return ((int)(this[this.tableAgentState.ACDCountColumn]));
                }
                set {
                    this[this.tableAgentState.ACDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ShortACDCount {
                get {
                    return ((int)(this[this.tableAgentState.ShortACDCountColumn]));
                }
                set {
                    this[this.tableAgentState.ShortACDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HoldACDCount {
                get {
                    return ((int)(this[this.tableAgentState.HoldACDCountColumn]));
                }
                set {
                    this[this.tableAgentState.HoldACDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NonACDCount {
                get {
                    return ((int)(this[this.tableAgentState.NonACDCountColumn]));
                }
                set {
                    this[this.tableAgentState.NonACDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HoldNonACDCount {
                get {
                    return ((int)(this[this.tableAgentState.HoldNonACDCountColumn]));
                }
                set {
                    this[this.tableAgentState.HoldNonACDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OutCount {
                get {
                    return ((int)(this[this.tableAgentState.OutCountColumn]));
                }
                set {
                    this[this.tableAgentState.OutCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HoldOutCount {
                get {
                    return ((int)(this[this.tableAgentState.HoldOutCountColumn]));
                }
                set {
                    this[this.tableAgentState.HoldOutCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan AvgHandle {
                get {
                    return ((global::System.TimeSpan)(this[this.tableAgentState.AvgHandleColumn]));
                }
                set {
                    this[this.tableAgentState.AvgHandleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public float CallsPerHour {
                get {
                    return ((float)(this[this.tableAgentState.CallsPerHourColumn]));
                }
                set {
                    this[this.tableAgentState.CallsPerHourColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AgentUnavailablePercent {
                get {
                    return ((int)(this[this.tableAgentState.AgentUnavailablePercentColumn]));
                }
                set {
                    this[this.tableAgentState.AgentUnavailablePercentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan Occupancy {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentState.OccupancyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Occupancy\' in table \'AgentState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentState.OccupancyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan ExternalHandleDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentState.ExternalHandleDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExternalHandleDuration\' in table \'AgentState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentState.ExternalHandleDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan AgentStateTalkDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentState.AgentStateTalkDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AgentStateTalkDuration\' in table \'AgentState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentState.AgentStateTalkDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan AgentStateIdleDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentState.AgentStateIdleDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AgentStateIdleDuration\' in table \'AgentState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentState.AgentStateIdleDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan LoggedInNotPresentDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableAgentState.LoggedInNotPresentDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LoggedInNotPresentDuration\' in table \'AgentState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentState.LoggedInNotPresentDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ExternalInboundCount {
                get {
                    try {
                        return ((int)(this[this.tableAgentState.ExternalInboundCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExternalInboundCount\' in table \'AgentState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentState.ExternalInboundCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ExternalOutboundCount {
                get {
                    try {
                        return ((int)(this[this.tableAgentState.ExternalOutboundCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExternalOutboundCount\' in table \'AgentState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentState.ExternalOutboundCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public object PresentInGroups {
                get {
                    try {
                        return ((object)(this[this.tableAgentState.PresentInGroupsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PresentInGroups\' in table \'AgentState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentState.PresentInGroupsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid MediaServerId {
                get {
                    return ((global::System.Guid)(this[this.tableAgentState.MediaServerIdColumn]));
                }
                set {
                    this[this.tableAgentState.MediaServerIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MediaServerType {
                get {
                    return ((int)(this[this.tableAgentState.MediaServerTypeColumn]));
                }
                set {
                    this[this.tableAgentState.MediaServerTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaxAllowedConversations {
                get {
                    return ((int)(this[this.tableAgentState.MaxAllowedConversationsColumn]));
                }
                set {
                    this[this.tableAgentState.MaxAllowedConversationsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AvailableToRouteTo {
                get {
                    return ((bool)(this[this.tableAgentState.AvailableToRouteToColumn]));
                }
                set {
                    this[this.tableAgentState.AvailableToRouteToColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CurrentState {
                get {
                    return ((int)(this[this.tableAgentState.CurrentStateColumn]));
                }
                set {
                    this[this.tableAgentState.CurrentStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int WorkTimerCount {
                get {
                    return ((int)(this[this.tableAgentState.WorkTimerCountColumn]));
                }
                set {
                    this[this.tableAgentState.WorkTimerCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid MakeBusyId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableAgentState.MakeBusyIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MakeBusyId\' in table \'AgentState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentState.MakeBusyIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid DoNotDisturbId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableAgentState.DoNotDisturbIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DoNotDisturbId\' in table \'AgentState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentState.DoNotDisturbIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public object ConversationIds {
                get {
                    try {
                        return ((object)(this[this.tableAgentState.ConversationIdsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ConversationIds\' in table \'AgentState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentState.ConversationIdsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLoggedInExternally {
                get {
                    return ((bool)(this[this.tableAgentState.IsLoggedInExternallyColumn]));
                }
                set {
                    this[this.tableAgentState.IsLoggedInExternallyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string InternalExtension {
                get {
                    return ((string)(this[this.tableAgentState.InternalExtensionColumn]));
                }
                set {
                    this[this.tableAgentState.InternalExtensionColumn] = value;
                }
            }
        }
    }
}
