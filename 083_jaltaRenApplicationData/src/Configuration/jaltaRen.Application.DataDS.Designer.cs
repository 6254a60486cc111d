namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class AgentStateRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CoacherDN {
                get {
                    try {
                        return ((string)(this[this.tableAgentState.CoacherDNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CoacherDN\' in table \'AgentState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAgentState.CoacherDNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSilentMonitored {
                get {
                    return ((bool)(this[this.tableAgentState.IsSilentMonitoredColumn]));
                }
                set {
                    this[this.tableAgentState.IsSilentMonitoredColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPathNull() {
                return this.IsNull(this.tableAgentState.PathColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPathNull() {
                this[this.tableAgentState.PathColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSilentMonitorStateNull() {
                return this.IsNull(this.tableAgentState.SilentMonitorStateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSilentMonitorStateNull() {
                this[this.tableAgentState.SilentMonitorStateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSilentMonitorStateTextNull() {
                return this.IsNull(this.tableAgentState.SilentMonitorStateTextColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSilentMonitorStateTextNull() {
                this[this.tableAgentState.SilentMonitorStateTextColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNickNameNull() {
                return this.IsNull(this.tableAgentState.NickNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNickNameNull() {
                this[this.tableAgentState.NickNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShiftDurationNull() {
                return this.IsNull(this.tableAgentState.ShiftDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShiftDurationNull() {
                this[this.tableAgentState.ShiftDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDNDDurationNull() {
                return this.IsNull(this.tableAgentState.DNDDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDNDDurationNull() {
                this[this.tableAgentState.DNDDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMakeBusyDurationNull() {
                return this.IsNull(this.tableAgentState.MakeBusyDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMakeBusyDurationNull() {
                this[this.tableAgentState.MakeBusyDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWorkTimerDurationNull() {
                return this.IsNull(this.tableAgentState.WorkTimerDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWorkTimerDurationNull() {
                this[this.tableAgentState.WorkTimerDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsACDDurationNull() {
                return this.IsNull(this.tableAgentState.ACDDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetACDDurationNull() {
                this[this.tableAgentState.ACDDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHoldACDDurationNull() {
                return this.IsNull(this.tableAgentState.HoldACDDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHoldACDDurationNull() {
                this[this.tableAgentState.HoldACDDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNonACDDurationNull() {
                return this.IsNull(this.tableAgentState.NonACDDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNonACDDurationNull() {
                this[this.tableAgentState.NonACDDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHoldNonACDDurationNull() {
                return this.IsNull(this.tableAgentState.HoldNonACDDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHoldNonACDDurationNull() {
                this[this.tableAgentState.HoldNonACDDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutDurationNull() {
                return this.IsNull(this.tableAgentState.OutDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutDurationNull() {
                this[this.tableAgentState.OutDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHoldOutDurationNull() {
                return this.IsNull(this.tableAgentState.HoldOutDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHoldOutDurationNull() {
                this[this.tableAgentState.HoldOutDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOccupancyNull() {
                return this.IsNull(this.tableAgentState.OccupancyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOccupancyNull() {
                this[this.tableAgentState.OccupancyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExternalHandleDurationNull() {
                return this.IsNull(this.tableAgentState.ExternalHandleDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExternalHandleDurationNull() {
                this[this.tableAgentState.ExternalHandleDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAgentStateTalkDurationNull() {
                return this.IsNull(this.tableAgentState.AgentStateTalkDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAgentStateTalkDurationNull() {
                this[this.tableAgentState.AgentStateTalkDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAgentStateIdleDurationNull() {
                return this.IsNull(this.tableAgentState.AgentStateIdleDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAgentStateIdleDurationNull() {
                this[this.tableAgentState.AgentStateIdleDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLoggedInNotPresentDurationNull() {
                return this.IsNull(this.tableAgentState.LoggedInNotPresentDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLoggedInNotPresentDurationNull() {
                this[this.tableAgentState.LoggedInNotPresentDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExternalInboundCountNull() {
                return this.IsNull(this.tableAgentState.ExternalInboundCountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExternalInboundCountNull() {
                this[this.tableAgentState.ExternalInboundCountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExternalOutboundCountNull() {
                return this.IsNull(this.tableAgentState.ExternalOutboundCountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExternalOutboundCountNull() {
                this[this.tableAgentState.ExternalOutboundCountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPresentInGroupsNull() {
                return this.IsNull(this.tableAgentState.PresentInGroupsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPresentInGroupsNull() {
                this[this.tableAgentState.PresentInGroupsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMakeBusyIdNull() {
                return this.IsNull(this.tableAgentState.MakeBusyIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMakeBusyIdNull() {
                this[this.tableAgentState.MakeBusyIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDoNotDisturbIdNull() {
                return this.IsNull(this.tableAgentState.DoNotDisturbIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDoNotDisturbIdNull() {
                this[this.tableAgentState.DoNotDisturbIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsConversationIdsNull() {
                return this.IsNull(this.tableAgentState.ConversationIdsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetConversationIdsNull() {
                this[this.tableAgentState.ConversationIdsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCoacherDNNull() {
                return this.IsNull(this.tableAgentState.CoacherDNColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCoacherDNNull() {
                this[this.tableAgentState.CoacherDNColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AcdConversationRow[] GetAcdConversationRows() {
                if ((this.Table.ChildRelations["FK_AgentState_AcdConversation"] == null)) {
                    return new AcdConversationRow[0];
                }
                else {
                    return ((AcdConversationRow[])(base.GetChildRows(this.Table.ChildRelations["FK_AgentState_AcdConversation"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueueAgentShiftRow[] GetQueueAgentShiftRows() {
                if ((this.Table.ChildRelations["FK_AgentState_QueueAgentShift"] == null)) {
                    return new QueueAgentShiftRow[0];
                }
                else {
                    return ((QueueAgentShiftRow[])(base.GetChildRows(this.Table.ChildRelations["FK_AgentState_QueueAgentShift"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AgentShiftRow[] GetAgentShiftRows() {
                if ((this.Table.ChildRelations["FK_AgentState_AgentShift"] == null)) {
                    return new AgentShiftRow[0];
                }
                else {
                    return ((AgentShiftRow[])(base.GetChildRows(this.Table.ChildRelations["FK_AgentState_AgentShift"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ExtensionStateRow[] GetExtensionStateRows() {
                if ((this.Table.ChildRelations["AgentState_ExtensionState"] == null)) {
                    return new ExtensionStateRow[0];
                }
                else {
                    return ((ExtensionStateRow[])(base.GetChildRows(this.Table.ChildRelations["AgentState_ExtensionState"])));
                }
            }
        }

                /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ExtensionNowRow : global::System.Data.DataRow {
            private ExtensionNowDataTable tableExtensionNow;
            public System.Collections.ObjectModel.ObservableCollection<System.Guid> ObservablePresentInGroups { get { return this.PresentInQueues as System.Collections.ObjectModel.ObservableCollection<System.Guid>; } 
                set{ this.PresentInQueues = value;  }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ExtensionNowRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableExtensionNow = ((ExtensionNowDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tableExtensionNow.PkeyColumn]));
                }
                set {
                    this[this.tableExtensionNow.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ExtensionName {
                get {
                    try {
                        return ((string)(this[this.tableExtensionNow.ExtensionNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExtensionName\' in table \'ExtensionNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableExtensionNow.ExtensionNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    try {
                        return ((string)(this[this.tableExtensionNow.ReportingColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Reporting\' in table \'ExtensionNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableExtensionNow.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKMediaServer {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableExtensionNow.FKMediaServerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKMediaServer\' in table \'ExtensionNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableExtensionNow.FKMediaServerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sbyte State {
                get {
                    try {
                        return ((sbyte)(this[this.tableExtensionNow.StateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'State\' in table \'ExtensionNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableExtensionNow.StateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan DNDDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableExtensionNow.DNDDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DNDDuration\' in table \'ExtensionNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableExtensionNow.DNDDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSecondary {
                get {
                    return ((bool)(this[this.tableExtensionNow.IsSecondaryColumn]));
                }
                set {
                    this[this.tableExtensionNow.IsSecondaryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DNDCount {
                get {
                    return ((int)(this[this.tableExtensionNow.DNDCountColumn]));
                }
                set {
                    this[this.tableExtensionNow.DNDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan OutDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableExtensionNow.OutDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutDuration\' in table \'ExtensionNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableExtensionNow.OutDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan HoldOutDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableExtensionNow.HoldOutDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HoldOutDuration\' in table \'ExtensionNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableExtensionNow.HoldOutDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastEventReceived {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableExtensionNow.LastEventReceivedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastEventReceived\' in table \'ExtensionNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableExtensionNow.LastEventReceivedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public object PresentInQueues {
                get {
                    try {
                        return ((object)(this[this.tableExtensionNow.PresentInQueuesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PresentInQueues\' in table \'ExtensionNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableExtensionNow.PresentInQueuesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan AvgHandle {
                get {
                    return ((global::System.TimeSpan)(this[this.tableExtensionNow.AvgHandleColumn]));
                }
                set {
                    this[this.tableExtensionNow.AvgHandleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan ACDDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableExtensionNow.ACDDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ACDDuration\' in table \'ExtensionNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableExtensionNow.ACDDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan HoldACDDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableExtensionNow.HoldACDDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HoldACDDuration\' in table \'ExtensionNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableExtensionNow.HoldACDDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan NonACDDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableExtensionNow.NonACDDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NonACDDuration\' in table \'ExtensionNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableExtensionNow.NonACDDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan HoldNonACDDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableExtensionNow.HoldNonACDDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HoldNonACDDuration\' in table \'ExtensionNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableExtensionNow.HoldNonACDDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ACDCount {
                get {
                    return ((int)(this[this.tableExtensionNow.ACDCountColumn]));
                }
                set {
                    this[this.tableExtensionNow.ACDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ShortACDCount {
                get {
                    return ((int)(this[this.tableExtensionNow.ShortACDCountColumn]));
                }
                set {
                    this[this.tableExtensionNow.ShortACDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NonACDCount {
                get {
                    return ((int)(this[this.tableExtensionNow.NonACDCountColumn]));
                }
                set {
                    this[this.tableExtensionNow.NonACDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HoldACDCount {
                get {
                    return ((int)(this[this.tableExtensionNow.HoldACDCountColumn]));
                }
                set {
                    this[this.tableExtensionNow.HoldACDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HoldNonACDCount {
                get {
                    return ((int)(this[this.tableExtensionNow.HoldNonACDCountColumn]));
                }
                set {
                    this[this.tableExtensionNow.HoldNonACDCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OutCount {
                get {
                    return ((int)(this[this.tableExtensionNow.OutCountColumn]));
                }
                set {
                    this[this.tableExtensionNow.OutCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HoldOutCount {
                get {
                    return ((int)(this[this.tableExtensionNow.HoldOutCountColumn]));
                }
                set {
                    this[this.tableExtensionNow.HoldOutCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public float CallsPerHour {
                get {
                    return ((float)(this[this.tableExtensionNow.CallsPerHourColumn]));
                }
                set {
                    this[this.tableExtensionNow.CallsPerHourColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan LoggedInNotPresentDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableExtensionNow.LoggedInNotPresentDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LoggedInNotPresentDuration\' in table \'ExtensionNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableExtensionNow.LoggedInNotPresentDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan Occupancy {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableExtensionNow.OccupancyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Occupancy\' in table \'ExtensionNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableExtensionNow.OccupancyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UnavailablePercent {
                get {
                    try {
                        return ((int)(this[this.tableExtensionNow.UnavailablePercentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UnavailablePercent\' in table \'ExtensionNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableExtensionNow.UnavailablePercentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool OnFailover {
                get {
                    try {
                        return ((bool)(this[this.tableExtensionNow.OnFailoverColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OnFailover\' in table \'ExtensionNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableExtensionNow.OnFailoverColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BaseExtension {
                get {
                    try {
                        return ((string)(this[this.tableExtensionNow.BaseExtensionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaseExtension\' in table \'ExtensionNow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableExtensionNow.BaseExtensionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ExternalOutboundCount {
                get {
                    return ((int)(this[this.tableExtensionNow.ExternalOutboundCountColumn]));
                }
                set {
                    this[this.tableExtensionNow.ExternalOutboundCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ExternalInboundCount {
                get {
                    return ((int)(this[this.tableExtensionNow.ExternalInboundCountColumn]));
                }
                set {
                    this[this.tableExtensionNow.ExternalInboundCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan ExternalHandleDuration {
                get {
                    return ((global::System.TimeSpan)(this[this.tableExtensionNow.ExternalHandleDurationColumn]));
                }
                set {
                    this[this.tableExtensionNow.ExternalHandleDurationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExtensionNameNull() {
                return this.IsNull(this.tableExtensionNow.ExtensionNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExtensionNameNull() {
                this[this.tableExtensionNow.ExtensionNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReportingNull() {
                return this.IsNull(this.tableExtensionNow.ReportingColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReportingNull() {
                this[this.tableExtensionNow.ReportingColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKMediaServerNull() {
                return this.IsNull(this.tableExtensionNow.FKMediaServerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKMediaServerNull() {
                this[this.tableExtensionNow.FKMediaServerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStateNull() {
                return this.IsNull(this.tableExtensionNow.StateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStateNull() {
                this[this.tableExtensionNow.StateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDNDDurationNull() {
                return this.IsNull(this.tableExtensionNow.DNDDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDNDDurationNull() {
                this[this.tableExtensionNow.DNDDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutDurationNull() {
                return this.IsNull(this.tableExtensionNow.OutDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutDurationNull() {
                this[this.tableExtensionNow.OutDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHoldOutDurationNull() {
                return this.IsNull(this.tableExtensionNow.HoldOutDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHoldOutDurationNull() {
                this[this.tableExtensionNow.HoldOutDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastEventReceivedNull() {
                return this.IsNull(this.tableExtensionNow.LastEventReceivedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastEventReceivedNull() {
                this[this.tableExtensionNow.LastEventReceivedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPresentInQueuesNull() {
                return this.IsNull(this.tableExtensionNow.PresentInQueuesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPresentInQueuesNull() {
                this[this.tableExtensionNow.PresentInQueuesColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsACDDurationNull() {
                return this.IsNull(this.tableExtensionNow.ACDDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetACDDurationNull() {
                this[this.tableExtensionNow.ACDDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHoldACDDurationNull() {
                return this.IsNull(this.tableExtensionNow.HoldACDDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHoldACDDurationNull() {
                this[this.tableExtensionNow.HoldACDDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNonACDDurationNull() {
                return this.IsNull(this.tableExtensionNow.NonACDDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNonACDDurationNull() {
                this[this.tableExtensionNow.NonACDDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHoldNonACDDurationNull() {
                return this.IsNull(this.tableExtensionNow.HoldNonACDDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHoldNonACDDurationNull() {
                this[this.tableExtensionNow.HoldNonACDDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLoggedInNotPresentDurationNull() {
                return this.IsNull(this.tableExtensionNow.LoggedInNotPresentDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLoggedInNotPresentDurationNull() {
                this[this.tableExtensionNow.LoggedInNotPresentDurationColumn] = global::System.Convert.DBNull;
            }

        }
    }
}

#pragma warning restore 1591
