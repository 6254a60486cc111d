namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class AgentStateDataTable : global::System.Data.TypedTableBase<AgentStateRow> {
            private static global::System.DateTime columnEventStartedAt_defaultValue = global::System.DateTime.Parse("01/01/0001 00:00:00");
            private static global::System.DateTime columnCallEstablishedOn_defaultValue = global::System.DateTime.Parse("01/01/0001 00:00:00");
            private static global::System.DateTime columnLogOnTime_defaultValue = global::System.DateTime.Parse("01/01/0001 00:00:00");
            private static global::System.DateTime columnLogOffTime_defaultValue = global::System.DateTime.Parse("01/01/0001 00:00:00");
            private static global::System.TimeSpan columnAvgHandle_defaultValue = ((global::System.TimeSpan)(global::System.TimeSpan.Parse("00:00:00")));
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ExtensionStateRow : global::System.Data.DataRow {
            
            private ExtensionStateDataTable tableExtensionState;
            
            public tblConfig_ExtensionRow GetConfigRow() {
                return ((ApplicationData)this.Table.DataSet).tblConfig_Extension.FindByPkey(this.Pkey);
            }

            public System.Collections.ObjectModel.ObservableCollection<System.Guid> ObservablePresentInGroups {
                get { return this.PresentInQueues as System.Collections.ObjectModel.ObservableCollection<System.Guid>; }
                set { PresentInQueues = value; }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal ExtensionStateRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableExtensionState = ((ExtensionStateDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.Guid Pkey {
                get {
                    return ((System.Guid)(this[this.tableExtensionState.PkeyColumn]));
                }
                set {
                    this[this.tableExtensionState.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public sbyte AvailableState {
                get {
                    return ((sbyte)(this[this.tableExtensionState.AvailableStateColumn]));
                }
                set {
                    this[this.tableExtensionState.AvailableStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public sbyte EventState {
                get {
                    return ((sbyte)(this[this.tableExtensionState.EventStateColumn]));
                }
                set {
                    this[this.tableExtensionState.EventStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.DateTime EventStartedAt {
                get {
                    return ((System.DateTime)(this[this.tableExtensionState.EventStartedAtColumn]));
                }
                set {
                    this[this.tableExtensionState.EventStartedAtColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.Guid Path {
                get {
                    try {
                        return ((System.Guid)(this[this.tableExtensionState.PathColumn]));    
                    }catch(System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Path\' in table \'ExtensionState\' is DBNull.", e);
                    }
                    
                }
                set {
                    this[this.tableExtensionState.PathColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public sbyte MakeBusyCode {
                get {
                    return ((sbyte)(this[this.tableExtensionState.MakeBusyCodeColumn]));
                }
                set {
                    this[this.tableExtensionState.MakeBusyCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.Guid FKAgent {
                get {
                    try {
                        return ((System.Guid)(this[this.tableExtensionState.FKAgentColumn]));    
                    }catch(System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'FKAgent\' in table \'ExtensionState\' is DBNull.", e);
                    }
                    
                }
                set {
                    this[this.tableExtensionState.FKAgentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.TimeSpan TimeInState {
                get {
                    try {
                        return ((System.TimeSpan)(this[this.tableExtensionState.TimeInStateColumn]));    
                    }catch(System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'TimeInState\' in table \'ExtensionState\' is DBNull.", e);
                    }
                    
                }
                set {
                    this[this.tableExtensionState.TimeInStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int IMState {
                get {
                    return ((int)(this[this.tableExtensionState.IMStateColumn]));
                }
                set {
                    this[this.tableExtensionState.IMStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string CallerName {
                get {
                    return ((string)(this[this.tableExtensionState.CallerNameColumn]));
                }
                set {
                    this[this.tableExtensionState.CallerNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string CallerPhoneNumber {
                get {
                    return ((string)(this[this.tableExtensionState.CallerPhoneNumberColumn]));
                }
                set {
                    this[this.tableExtensionState.CallerPhoneNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string DNIS {
                get {
                    return ((string)(this[this.tableExtensionState.DNISColumn]));
                }
                set {
                    this[this.tableExtensionState.DNISColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string CollectedDigits {
                get {
                    return ((string)(this[this.tableExtensionState.CollectedDigitsColumn]));
                }
                set {
                    this[this.tableExtensionState.CollectedDigitsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool OutOfService {
                get {
                    return ((bool)(this[this.tableExtensionState.OutOfServiceColumn]));
                }
                set {
                    this[this.tableExtensionState.OutOfServiceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsTollFraud {
                get {
                    return ((bool)(this[this.tableExtensionState.IsTollFraudColumn]));
                }
                set {
                    this[this.tableExtensionState.IsTollFraudColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.DateTime CallEstablishedOn {
                get {
                    return ((System.DateTime)(this[this.tableExtensionState.CallEstablishedOnColumn]));
                }
                set {
                    this[this.tableExtensionState.CallEstablishedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public decimal CallCost {
                get {
                    return ((decimal)(this[this.tableExtensionState.CallCostColumn]));
                }
                set {
                    this[this.tableExtensionState.CallCostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public decimal TollFraudThreshold {
                get {
                    return ((decimal)(this[this.tableExtensionState.TollFraudThresholdColumn]));
                }
                set {
                    this[this.tableExtensionState.TollFraudThresholdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsSecondary {
                get {
                    return ((bool)(this[this.tableExtensionState.IsSecondaryColumn]));
                }
                set {
                    this[this.tableExtensionState.IsSecondaryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public sbyte DNDCode {
                get {
                    return ((sbyte)(this[this.tableExtensionState.DNDCodeColumn]));
                }
                set {
                    this[this.tableExtensionState.DNDCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.Guid HuntGroup {
                get {
                    try {
                        return ((System.Guid)(this[this.tableExtensionState.HuntGroupColumn]));    
                    }catch(System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'HuntGroup\' in table \'ExtensionState\' is DBNull.", e);
                    }
                    
                }
                set {
                    this[this.tableExtensionState.HuntGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.Guid FKNode {
                get {
                    return ((System.Guid)(this[this.tableExtensionState.FKNodeColumn]));
                }
                set {
                    this[this.tableExtensionState.FKNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public short FKExtensionType {
                get {
                    return ((short)(this[this.tableExtensionState.FKExtensionTypeColumn]));
                }
                set {
                    this[this.tableExtensionState.FKExtensionTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string ExecutingCallflow {
                get {
                    try {
                        return ((string)(this[this.tableExtensionState.ExecutingCallflowColumn]));    
                    }catch(System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'ExecutingCallflow\' in table \'ExtensionState\' is DBNull.", e);
                    }
                    
                }
                set {
                    this[this.tableExtensionState.ExecutingCallflowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string ExecutingActivity {
                get {
                    try {
                        return ((string)(this[this.tableExtensionState.ExecutingActivityColumn]));    
                    }catch(System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'ExecutingActivity\' in table \'ExtensionState\' is DBNull.", e);
                    }
                    
                }
                set {
                    this[this.tableExtensionState.ExecutingActivityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string ANI {
                get {
                    if (this.IsANINull()) {
                        return string.Empty;
                    }
                    return ((string)(this[this.tableExtensionState.ANIColumn]));
                }
                set {
                    this[this.tableExtensionState.ANIColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string Redirect {
                get {
                    try {
                        return ((string)(this[this.tableExtensionState.RedirectColumn]));    
                    }catch(System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Redirect\' in table \'ExtensionState\' is DBNull.", e);
                    }
                    
                }
                set {
                    this[this.tableExtensionState.RedirectColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string PhoneDisplay {
                get {
                    try {
                        return ((string)(this[this.tableExtensionState.PhoneDisplayColumn]));    
                    }catch(System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'PhoneDisplay\' in table \'ExtensionState\' is DBNull.", e);
                    }
                    
                }
                set {
                    this[this.tableExtensionState.PhoneDisplayColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public short PhoneState {
                get {
                    try {
                        return ((short)(this[this.tableExtensionState.PhoneStateColumn]));    
                    }catch(System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'PhoneState\' in table \'ExtensionState\' is DBNull.", e);
                    }
                    
                }
                set {
                    this[this.tableExtensionState.PhoneStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string DTMF {
                get {
                    try {
                        return ((string)(this[this.tableExtensionState.DTMFColumn]));    
                    }catch(System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'DTMF\' in table \'ExtensionState\' is DBNull.", e);
                    }
                    
                }
                set {
                    this[this.tableExtensionState.DTMFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableExtensionState.NameColumn]));    
                    }catch(System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'Name\' in table \'ExtensionState\' is DBNull.", e);
                    }
                    
                }
                set {
                    this[this.tableExtensionState.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string Reporting {
                get {
                    return ((string)(this[this.tableExtensionState.ReportingColumn]));
                }
                set {
                    this[this.tableExtensionState.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string IMStateText {
                get {
                    return ((string)(this[this.tableExtensionState.IMStateTextColumn]));
                }
                set {
                    this[this.tableExtensionState.IMStateTextColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public object PresentInQueues { 
                get {
                    try {
                        return ((object)(this[this.tableExtensionState.PresentInQueuesColumn]));
                    } catch(System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'PresentInQueues\' in table \'ExtensionState\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableExtensionState.PresentInQueuesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsQueueMember {
                get {
                    try {
                        return ((bool)(this[this.tableExtensionState.IsQueueMemberColumn]));    
                    }catch(System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'IsQueueMember\' in table \'ExtensionState\' is DBNull.", e);
                    }
                    
                }
                set {
                    this[this.tableExtensionState.IsQueueMemberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public AgentStateRow AgentStateRow {
                get {
                    return ((AgentStateRow)(this.GetParentRow(this.Table.ParentRelations["AgentState_ExtensionState"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["AgentState_ExtensionState"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tblAlarmInfoRow[] GettblAlarmInfoRows() {
                if ((this.Table.ChildRelations["ExtensionState_tblAlarmInfo"] == null)) {
                    return new tblAlarmInfoRow[0];
                }
                else {
                    return ((tblAlarmInfoRow[])(base.GetChildRows(this.Table.ChildRelations["ExtensionState_tblAlarmInfo"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsPathNull() {
                return this.IsNull(this.tableExtensionState.PathColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetPathNull() {
                this[this.tableExtensionState.PathColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsFKAgentNull() {
                return this.IsNull(this.tableExtensionState.FKAgentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetFKAgentNull() {
                this[this.tableExtensionState.FKAgentColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsTimeInStateNull() {
                return this.IsNull(this.tableExtensionState.TimeInStateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetTimeInStateNull() {
                this[this.tableExtensionState.TimeInStateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsHuntGroupNull() {
                return this.IsNull(this.tableExtensionState.HuntGroupColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetHuntGroupNull() {
                this[this.tableExtensionState.HuntGroupColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsExecutingCallflowNull() {
                return this.IsNull(this.tableExtensionState.ExecutingCallflowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetExecutingCallflowNull() {
                this[this.tableExtensionState.ExecutingCallflowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsExecutingActivityNull() {
                return this.IsNull(this.tableExtensionState.ExecutingActivityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetExecutingActivityNull() {
                this[this.tableExtensionState.ExecutingActivityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsANINull() {
                return this.IsNull(this.tableExtensionState.ANIColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetANINull() {
                this[this.tableExtensionState.ANIColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsRedirectNull() {
                return this.IsNull(this.tableExtensionState.RedirectColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetRedirectNull() {
                this[this.tableExtensionState.RedirectColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsPhoneDisplayNull() {
                return this.IsNull(this.tableExtensionState.PhoneDisplayColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetPhoneDisplayNull() {
                this[this.tableExtensionState.PhoneDisplayColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsPhoneStateNull() {
                return this.IsNull(this.tableExtensionState.PhoneStateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetPhoneStateNull() {
                this[this.tableExtensionState.PhoneStateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsDTMFNull() {
                return this.IsNull(this.tableExtensionState.DTMFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetDTMFNull() {
                this[this.tableExtensionState.DTMFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsNameNull() {
                return this.IsNull(this.tableExtensionState.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetNameNull() {
                this[this.tableExtensionState.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsPresentInQueuesNull() {
                return this.IsNull(this.tableExtensionState.PresentInQueuesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetPresentInQueuesNull() {
                this[this.tableExtensionState.PresentInQueuesColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsIsQueueMemberNull() {
                return this.IsNull(this.tableExtensionState.IsQueueMemberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetIsQueueMemberNull() {
                this[this.tableExtensionState.IsQueueMemberColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_ExtensionRow : global::System.Data.DataRow {
            private tblConfig_ExtensionDataTable tabletblConfig_Extension;

            public ExtensionStateRow GetStateRow() {
                return ((ApplicationData)this.Table.DataSet).ExtensionState.FindByPkey(this.Pkey);
            }


            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return this.tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint;
                }
                set {
                    this.tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal tblConfig_ExtensionRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Extension = ((tblConfig_ExtensionDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.Guid Pkey {
                get {
                    return ((System.Guid)(this[this.tabletblConfig_Extension.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_Extension.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_Extension.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.DateTime Last_Modified {
                get {
                    return ((System.DateTime)(this[this.tabletblConfig_Extension.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.Last_ModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool Auto_Programmed {
                get {
                    return ((bool)(this[this.tabletblConfig_Extension.Auto_ProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.Auto_ProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.Guid FKNode {
                get {
                    return ((System.Guid)(this[this.tabletblConfig_Extension.FKNodeColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.FKNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.Guid FKVoiceNode {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Extension.FKVoiceNodeColumn]));    
                    }catch(System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'FKVoiceNode\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                    
                }
                set {
                    this[this.tabletblConfig_Extension.FKVoiceNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int FKExtensionType {
                get {
                    return ((int)(this[this.tabletblConfig_Extension.FKExtensionTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.FKExtensionTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsCosted {
                get {
                    return ((bool)(this[this.tabletblConfig_Extension.IsCostedColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.IsCostedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.Guid FKFailOver {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Extension.FKFailOverColumn]));    
                    }catch(System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'FKFailOver\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                    
                }
                set {
                    this[this.tabletblConfig_Extension.FKFailOverColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int IQPortID {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_Extension.IQPortIDColumn]));    
                    }catch(System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'IQPortID\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                    
                }
                set {
                    this[this.tabletblConfig_Extension.IQPortIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool isActive {
                get {
                    return ((bool)(this[this.tabletblConfig_Extension.isActiveColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.isActiveColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsRealTime {
                get {
                    return ((bool)(this[this.tabletblConfig_Extension.IsRealTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.IsRealTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsEnabledForMitai {
                get {
                    return ((bool)(this[this.tabletblConfig_Extension.IsEnabledForMitaiColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.IsEnabledForMitaiColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool ExistsOnPBX {
                get {
                    return ((bool)(this[this.tabletblConfig_Extension.ExistsOnPBXColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.ExistsOnPBXColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.DateTime CreatedOn {
                get {
                    return ((System.DateTime)(this[this.tabletblConfig_Extension.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Extension.CreatedByColumn]));    
                    }catch(System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                    
                }
                set {
                    this[this.tabletblConfig_Extension.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.DateTime ModifiedOn {
                get {
                    return ((System.DateTime)(this[this.tabletblConfig_Extension.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Extension.ModifiedByColumn]));    
                    }catch(System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                    
                }
                set {
                    this[this.tabletblConfig_Extension.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string PreviousOwner {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Extension.PreviousOwnerColumn]));    
                    }catch(System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'PreviousOwner\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                    
                }
                set {
                    this[this.tabletblConfig_Extension.PreviousOwnerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Extension.CreatedByClientIdColumn]));    
                    }catch(System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                    
                }
                set {
                    this[this.tabletblConfig_Extension.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Extension.ModifiedByClientIdColumn]));    
                    }catch(System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                    
                }
                set {
                    this[this.tabletblConfig_Extension.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.Guid FKComputer {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Extension.FKComputerColumn]));    
                    }catch(System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'FKComputer\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                    
                }
                set {
                    this[this.tabletblConfig_Extension.FKComputerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int PortState {
                get {
                    return ((int)(this[this.tabletblConfig_Extension.PortStateColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.PortStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.Guid FKCallflow {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Extension.FKCallflowColumn]));    
                    }catch(System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'FKCallflow\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                    
                }
                set {
                    this[this.tabletblConfig_Extension.FKCallflowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string IPAddress {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Extension.IPAddressColumn]));    
                    }catch(System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'IPAddress\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                    
                }
                set {
                    this[this.tabletblConfig_Extension.IPAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.Guid FkCos {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_Extension.FkCosColumn]));    
                    }catch(System.InvalidCastException e) {
                        throw new System.Data.StrongTypingException("The value for column \'FkCos\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                    
                }
                set {
                    this[this.tabletblConfig_Extension.FkCosColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsExternalHotDeskUserEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_Extension.IsExternalHotDeskUserEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.IsExternalHotDeskUserEnabledColumn] = value;
                }
            }
        }
    }
}
