namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        public partial class AgentShiftRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAgentStateTalkDurationNull() {
                this[this.tableAgentShift.AgentStateTalkDurationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAgentStateIdleDurationNull() {
                return this.IsNull(this.tableAgentShift.AgentStateIdleDurationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAgentStateIdleDurationNull() {
                this[this.tableAgentShift.AgentStateIdleDurationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLoggedInNotPresentDurationNull() {
                return this.IsNull(this.tableAgentShift.LoggedInNotPresentDurationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLoggedInNotPresentDurationNull() {
                this[this.tableAgentShift.LoggedInNotPresentDurationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExternalInboundCountNull() {
                return this.IsNull(this.tableAgentShift.ExternalInboundCountColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExternalInboundCountNull() {
                this[this.tableAgentShift.ExternalInboundCountColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExternalOutboundCountNull() {
                return this.IsNull(this.tableAgentShift.ExternalOutboundCountColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExternalOutboundCountNull() {
                this[this.tableAgentShift.ExternalOutboundCountColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFullNameNull() {
                return this.IsNull(this.tableAgentShift.FullNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFullNameNull() {
                this[this.tableAgentShift.FullNameColumn] = global::System.Convert.DBNull;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class EmployeeAdherenceRow : global::System.Data.DataRow {
            private ApplicationData.EmployeeAdherenceDataTable tableEmployeeAdherence;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EmployeeAdherenceRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableEmployeeAdherence = ((ApplicationData.EmployeeAdherenceDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tableEmployeeAdherence.PkeyColumn]));
                }
                set {
                    this[this.tableEmployeeAdherence.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInAdherence {
                get {
                    return ((bool)(this[this.tableEmployeeAdherence.IsInAdherenceColumn]));
                }
                set {
                    this[this.tableEmployeeAdherence.IsInAdherenceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CurrentlyScheduledTimeEventID {
                get {
                    return ((global::System.Guid)(this[this.tableEmployeeAdherence.CurrentlyScheduledTimeEventIDColumn]));
                }
                set {
                    this[this.tableEmployeeAdherence.CurrentlyScheduledTimeEventIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ExpectedStates {
                get {
                    return ((string)(this[this.tableEmployeeAdherence.ExpectedStatesColumn]));
                }
                set {
                    this[this.tableEmployeeAdherence.ExpectedStatesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ActualState {
                get {
                    return ((string)(this[this.tableEmployeeAdherence.ActualStateColumn]));
                }
                set {
                    this[this.tableEmployeeAdherence.ActualStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ScheduledStart {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableEmployeeAdherence.ScheduledStartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ScheduledStart\' in table \'EmployeeAdherence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdherence.ScheduledStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ActualStart {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableEmployeeAdherence.ActualStartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ActualStart\' in table \'EmployeeAdherence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdherence.ActualStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ScheduledEnd {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableEmployeeAdherence.ScheduledEndColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ScheduledEnd\' in table \'EmployeeAdherence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdherence.ScheduledEndColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan CurrentOutOfAdherenceTime {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableEmployeeAdherence.CurrentOutOfAdherenceTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurrentOutOfAdherenceTime\' in table \'EmployeeAdherence\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdherence.CurrentOutOfAdherenceTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan TotalOutOfAdherence {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableEmployeeAdherence.TotalOutOfAdherenceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalOutOfAdherence\' in table \'EmployeeAdherence\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdherence.TotalOutOfAdherenceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan CurrentShiftDuration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableEmployeeAdherence.CurrentShiftDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurrentShiftDuration\' in table \'EmployeeAdherence\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdherence.CurrentShiftDurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double PercentOutOfAdherence {
                get {
                    try {
                        return ((double)(this[this.tableEmployeeAdherence.PercentOutOfAdherenceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PercentOutOfAdherence\' in table \'EmployeeAdherence\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdherence.PercentOutOfAdherenceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationData.EmployeeStateRow EmployeeStateRow {
                get {
                    return ((ApplicationData.EmployeeStateRow)(this.GetParentRow(this.Table.ParentRelations["FK_EmployeeState_EmployeeAdherence"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_EmployeeState_EmployeeAdherence"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsScheduledStartNull() {
                return this.IsNull(this.tableEmployeeAdherence.ScheduledStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetScheduledStartNull() {
                this[this.tableEmployeeAdherence.ScheduledStartColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActualStartNull() {
                return this.IsNull(this.tableEmployeeAdherence.ActualStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActualStartNull() {
                this[this.tableEmployeeAdherence.ActualStartColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsScheduledEndNull() {
                return this.IsNull(this.tableEmployeeAdherence.ScheduledEndColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetScheduledEndNull() {
                this[this.tableEmployeeAdherence.ScheduledEndColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurrentOutOfAdherenceTimeNull() {
                return this.IsNull(this.tableEmployeeAdherence.CurrentOutOfAdherenceTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurrentOutOfAdherenceTimeNull() {
                this[this.tableEmployeeAdherence.CurrentOutOfAdherenceTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalOutOfAdherenceNull() {
                return this.IsNull(this.tableEmployeeAdherence.TotalOutOfAdherenceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalOutOfAdherenceNull() {
                this[this.tableEmployeeAdherence.TotalOutOfAdherenceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurrentShiftDurationNull() {
                return this.IsNull(this.tableEmployeeAdherence.CurrentShiftDurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurrentShiftDurationNull() {
                this[this.tableEmployeeAdherence.CurrentShiftDurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPercentOutOfAdherenceNull() {
                return this.IsNull(this.tableEmployeeAdherence.PercentOutOfAdherenceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPercentOutOfAdherenceNull() {
                this[this.tableEmployeeAdherence.PercentOutOfAdherenceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationData.ShiftAdherenceRow[] GetShiftAdherenceRows() {
                if ((this.Table.ChildRelations["FK_EmployeeAdherence_ShiftAdherence"] == null)) {
                    return new ApplicationData.ShiftAdherenceRow[0];
                }
                else {
                    return ((ApplicationData.ShiftAdherenceRow[])(this.GetChildRows(this.Table.ChildRelations["FK_EmployeeAdherence_ShiftAdherence"])));
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ShiftAdherenceRow : global::System.Data.DataRow {
            
            private ApplicationData.ShiftAdherenceDataTable tableShiftAdherence;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ShiftAdherenceRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableShiftAdherence = ((ApplicationData.ShiftAdherenceDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ShiftID {
                get {
                    return ((global::System.Guid)(this[this.tableShiftAdherence.ShiftIDColumn]));
                }
                set {
                    this[this.tableShiftAdherence.ShiftIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid EmployeeID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableShiftAdherence.EmployeeIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeID\' in table \'ShiftAdherence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableShiftAdherence.EmployeeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ExpectedStates {
                get {
                    try {
                        return ((string)(this[this.tableShiftAdherence.ExpectedStatesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExpectedStates\' in table \'ShiftAdherence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableShiftAdherence.ExpectedStatesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ScheduledStart {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableShiftAdherence.ScheduledStartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ScheduledStart\' in table \'ShiftAdherence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableShiftAdherence.ScheduledStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ActualStart {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableShiftAdherence.ActualStartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ActualStart\' in table \'ShiftAdherence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableShiftAdherence.ActualStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ScheduledEnd {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableShiftAdherence.ScheduledEndColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ScheduledEnd\' in table \'ShiftAdherence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableShiftAdherence.ScheduledEndColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ActualEnd {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableShiftAdherence.ActualEndColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ActualEnd\' in table \'ShiftAdherence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableShiftAdherence.ActualEndColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan TotalOutOfAdherence {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableShiftAdherence.TotalOutOfAdherenceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalOutOfAdherence\' in table \'ShiftAdherence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableShiftAdherence.TotalOutOfAdherenceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationData.EmployeeAdherenceRow EmployeeAdherenceRow {
                get {
                    return ((ApplicationData.EmployeeAdherenceRow)(this.GetParentRow(this.Table.ParentRelations["FK_EmployeeAdherence_ShiftAdherence"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_EmployeeAdherence_ShiftAdherence"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmployeeIDNull() {
                return this.IsNull(this.tableShiftAdherence.EmployeeIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEmployeeIDNull() {
                this[this.tableShiftAdherence.EmployeeIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExpectedStatesNull() {
                return this.IsNull(this.tableShiftAdherence.ExpectedStatesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExpectedStatesNull() {
                this[this.tableShiftAdherence.ExpectedStatesColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsScheduledStartNull() {
                return this.IsNull(this.tableShiftAdherence.ScheduledStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetScheduledStartNull() {
                this[this.tableShiftAdherence.ScheduledStartColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActualStartNull() {
                return this.IsNull(this.tableShiftAdherence.ActualStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActualStartNull() {
                this[this.tableShiftAdherence.ActualStartColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsScheduledEndNull() {
                return this.IsNull(this.tableShiftAdherence.ScheduledEndColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetScheduledEndNull() {
                this[this.tableShiftAdherence.ScheduledEndColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActualEndNull() {
                return this.IsNull(this.tableShiftAdherence.ActualEndColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActualEndNull() {
                this[this.tableShiftAdherence.ActualEndColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalOutOfAdherenceNull() {
                return this.IsNull(this.tableShiftAdherence.TotalOutOfAdherenceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalOutOfAdherenceNull() {
                this[this.tableShiftAdherence.TotalOutOfAdherenceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationData.EmbeddedAdherenceRow[] GetEmbeddedAdherenceRows() {
                if ((this.Table.ChildRelations["FK_ShiftAdherence_EmbeddedAdherence"] == null)) {
                    return new ApplicationData.EmbeddedAdherenceRow[0];
                }
                else {
                    return ((ApplicationData.EmbeddedAdherenceRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ShiftAdherence_EmbeddedAdherence"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationData.ShiftOutOfAdherenceEventRow[] GetShiftOutOfAdherenceEventRows() {
                if ((this.Table.ChildRelations["FK_ShiftAdherence_tblShiftOutOfAdherence"] == null)) {
                    return new ApplicationData.ShiftOutOfAdherenceEventRow[0];
                }
                else {
                    return ((ApplicationData.ShiftOutOfAdherenceEventRow[])(this.GetChildRows(this.Table.ChildRelations["FK_ShiftAdherence_tblShiftOutOfAdherence"])));
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ShiftOutOfAdherenceEventRow : global::System.Data.DataRow {
            
            private ApplicationData.ShiftOutOfAdherenceEventDataTable tableShiftOutOfAdherenceEvent;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ShiftOutOfAdherenceEventRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableShiftOutOfAdherenceEvent = ((ApplicationData.ShiftOutOfAdherenceEventDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ShiftID {
                get {
                    return ((global::System.Guid)(this[this.tableShiftOutOfAdherenceEvent.ShiftIDColumn]));
                }
                set {
                    this[this.tableShiftOutOfAdherenceEvent.ShiftIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Start {
                get {
                    return ((global::System.DateTime)(this[this.tableShiftOutOfAdherenceEvent.StartColumn]));
                }
                set {
                    this[this.tableShiftOutOfAdherenceEvent.StartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime End {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableShiftOutOfAdherenceEvent.EndColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'End\' in table \'ShiftOutOfAdherenceEvent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableShiftOutOfAdherenceEvent.EndColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ExpectedStates {
                get {
                    try {
                        return ((string)(this[this.tableShiftOutOfAdherenceEvent.ExpectedStatesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExpectedStates\' in table \'ShiftOutOfAdherenceEvent\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableShiftOutOfAdherenceEvent.ExpectedStatesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ActualState {
                get {
                    try {
                        return ((string)(this[this.tableShiftOutOfAdherenceEvent.ActualStateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ActualState\' in table \'ShiftOutOfAdherenceEvent\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableShiftOutOfAdherenceEvent.ActualStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan TimeOutOfAdherence {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableShiftOutOfAdherenceEvent.TimeOutOfAdherenceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TimeOutOfAdherence\' in table \'ShiftOutOfAdherenceEvent\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tableShiftOutOfAdherenceEvent.TimeOutOfAdherenceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid MakeBusyReasonCode {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableShiftOutOfAdherenceEvent.MakeBusyReasonCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MakeBusyReasonCode\' in table \'ShiftOutOfAdherenceEvent\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tableShiftOutOfAdherenceEvent.MakeBusyReasonCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationData.ShiftAdherenceRow ShiftAdherenceRow {
                get {
                    return ((ApplicationData.ShiftAdherenceRow)(this.GetParentRow(this.Table.ParentRelations["FK_ShiftAdherence_tblShiftOutOfAdherence"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_ShiftAdherence_tblShiftOutOfAdherence"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEndNull() {
                return this.IsNull(this.tableShiftOutOfAdherenceEvent.EndColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEndNull() {
                this[this.tableShiftOutOfAdherenceEvent.EndColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExpectedStatesNull() {
                return this.IsNull(this.tableShiftOutOfAdherenceEvent.ExpectedStatesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExpectedStatesNull() {
                this[this.tableShiftOutOfAdherenceEvent.ExpectedStatesColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActualStateNull() {
                return this.IsNull(this.tableShiftOutOfAdherenceEvent.ActualStateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetActualStateNull() {
                this[this.tableShiftOutOfAdherenceEvent.ActualStateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTimeOutOfAdherenceNull() {
                return this.IsNull(this.tableShiftOutOfAdherenceEvent.TimeOutOfAdherenceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTimeOutOfAdherenceNull() {
                this[this.tableShiftOutOfAdherenceEvent.TimeOutOfAdherenceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMakeBusyReasonCodeNull() {
                return this.IsNull(this.tableShiftOutOfAdherenceEvent.MakeBusyReasonCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMakeBusyReasonCodeNull() {
                this[this.tableShiftOutOfAdherenceEvent.MakeBusyReasonCodeColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class EmbeddedAdherenceRow : global::System.Data.DataRow {
            
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EmbeddedAdherenceRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableEmbeddedAdherence = ((ApplicationData.EmbeddedAdherenceDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid EmbeddedID {
                get {
                    return ((global::System.Guid)(this[this.tableEmbeddedAdherence.EmbeddedIDColumn]));
                }
                set {
                    this[this.tableEmbeddedAdherence.EmbeddedIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ShiftID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableEmbeddedAdherence.ShiftIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShiftID\' in table \'EmbeddedAdherence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmbeddedAdherence.ShiftIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ExpectedStates {
                get {
                    try {
                        return ((string)(this[this.tableEmbeddedAdherence.ExpectedStatesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExpectedStates\' in table \'EmbeddedAdherence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmbeddedAdherence.ExpectedStatesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ScheduledStart {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableEmbeddedAdherence.ScheduledStartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ScheduledStart\' in table \'EmbeddedAdherence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmbeddedAdherence.ScheduledStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ActualStart {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableEmbeddedAdherence.ActualStartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ActualStart\' in table \'EmbeddedAdherence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmbeddedAdherence.ActualStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ScheduledEnd {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableEmbeddedAdherence.ScheduledEndColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ScheduledEnd\' in table \'EmbeddedAdherence\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmbeddedAdherence.ScheduledEndColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
