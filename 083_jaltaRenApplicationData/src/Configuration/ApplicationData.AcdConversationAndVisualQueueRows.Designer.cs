namespace jaltaRen.Application.Data.Configuration {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_EmployeeRow : global::System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationData.tblConfig_EmployeeExtensionMembersRow[] GettblConfig_EmployeeExtensionMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_EmployeeExtensionMembers_fk_constraint"] == null)) {
                    return new tblConfig_EmployeeExtensionMembersRow[0];
                }
                else {
                    return ((tblConfig_EmployeeExtensionMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_EmployeeExtensionMembers_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationData.tblConfig_EmployeeRow[] GettblConfig_EmployeeRows() {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_Employee_fk_constraint"] == null)) {
                    return new tblConfig_EmployeeRow[0];
                }
                else {
                    return ((tblConfig_EmployeeRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_Employee_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationData.tblConfig_Attributes_User_EmployeeRow[] GettblConfig_Attributes_User_EmployeeRows() {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_Attributes_User_Employee_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_User_EmployeeRow[0];
                }
                else {
                    return ((tblConfig_Attributes_User_EmployeeRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_Attributes_User_Employee_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationData.tblConfig_Attributes_6150_EmployeeRow[] GettblConfig_Attributes_6150_EmployeeRows() {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_6150_EmployeeRow[0];
                }
                else {
                    return ((tblConfig_Attributes_6150_EmployeeRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationData.tblConfig_AgentRow[] GettblConfig_AgentRows() {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_Agent_fk_constraint"] == null)) {
                    return new tblConfig_AgentRow[0];
                }
                else {
                    return ((tblConfig_AgentRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_Agent_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationData.tblConfig_AccountCodeRow[] GettblConfig_AccountCodeRows() {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_AccountCode_fk_constraint"] == null)) {
                    return new tblConfig_AccountCodeRow[0];
                }
                else {
                    return ((tblConfig_AccountCodeRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_AccountCode_fk_constraint"])));
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class AcdConversationRow : global::System.Data.DataRow {
            private AcdConversationDataTable tableAcdConversation;

            public System.Collections.Generic.IDictionary<string, jaltaRen.Framework.Common.Collections.MatchedPair<string>> SupplementalDetailsDictionary
            {
                get
                {
                    if (this.IsSupplementalDetailsNull() == false)
                        return (this.SupplementalDetails as System.Collections.Generic.IDictionary<string, jaltaRen.Framework.Common.Collections.MatchedPair<string>>);
                    return null;
                }
                set
                {
                    this.SupplementalDetails = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AcdConversationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableAcdConversation = ((AcdConversationDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ConversationId {
                get {
                    return ((string)(this[this.tableAcdConversation.ConversationIdColumn]));
                }
                set {
                    this[this.tableAcdConversation.ConversationIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FromName {
                get {
                    return ((string)(this[this.tableAcdConversation.FromNameColumn]));
                }
                set {
                    this[this.tableAcdConversation.FromNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FromAddress {
                get {
                    return ((string)(this[this.tableAcdConversation.FromAddressColumn]));
                }
                set {
                    this[this.tableAcdConversation.FromAddressColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ToName {
                get {
                    return ((string)(this[this.tableAcdConversation.ToNameColumn]));
                }
                set {
                    this[this.tableAcdConversation.ToNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ToAddress {
                get {
                    return ((string)(this[this.tableAcdConversation.ToAddressColumn]));
                }
                set {
                    this[this.tableAcdConversation.ToAddressColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Subject {
                get {
                    return ((string)(this[this.tableAcdConversation.SubjectColumn]));
                }
                set {
                    this[this.tableAcdConversation.SubjectColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CollectedInfo {
                get {
                    return ((string)(this[this.tableAcdConversation.CollectedInfoColumn]));
                }
                set {
                    this[this.tableAcdConversation.CollectedInfoColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid AgentId {
                get {
                    return ((global::System.Guid)(this[this.tableAcdConversation.AgentIdColumn]));
                }
                set {
                    this[this.tableAcdConversation.AgentIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AgentReporting {
                get {
                    return ((string)(this[this.tableAcdConversation.AgentReportingColumn]));
                }
                set {
                    this[this.tableAcdConversation.AgentReportingColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AgentLastName {
                get {
                    return ((string)(this[this.tableAcdConversation.AgentLastNameColumn]));
                }
                set {
                    this[this.tableAcdConversation.AgentLastNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AgentFirstName {
                get {
                    return ((string)(this[this.tableAcdConversation.AgentFirstNameColumn]));
                }
                set {
                    this[this.tableAcdConversation.AgentFirstNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid AgentMediaServerId {
                get {
                    return ((global::System.Guid)(this[this.tableAcdConversation.AgentMediaServerIdColumn]));
                }
                set {
                    this[this.tableAcdConversation.AgentMediaServerIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AgentMediaServerType {
                get {
                    return ((int)(this[this.tableAcdConversation.AgentMediaServerTypeColumn]));
                }
                set {
                    this[this.tableAcdConversation.AgentMediaServerTypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CurrentState {
                get {
                    return ((int)(this[this.tableAcdConversation.CurrentStateColumn]));
                }
                set {
                    this[this.tableAcdConversation.CurrentStateColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime TimeOfLastAgentResponse {
                get {
                    return ((global::System.DateTime)(this[this.tableAcdConversation.TimeOfLastAgentResponseColumn]));
                }
                set {
                    this[this.tableAcdConversation.TimeOfLastAgentResponseColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime TimeOfferedToAgent {
                get {
                    return ((global::System.DateTime)(this[this.tableAcdConversation.TimeOfferedToAgentColumn]));
                }
                set {
                    this[this.tableAcdConversation.TimeOfferedToAgentColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid QueueId {
                get {
                    return ((global::System.Guid)(this[this.tableAcdConversation.QueueIdColumn]));
                }
                set {
                    this[this.tableAcdConversation.QueueIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string QueueName {
                get {
                    return ((string)(this[this.tableAcdConversation.QueueNameColumn]));
                }
                set {
                    this[this.tableAcdConversation.QueueNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string QueueDialable {
                get {
                    return ((string)(this[this.tableAcdConversation.QueueDialableColumn]));
                }
                set {
                    this[this.tableAcdConversation.QueueDialableColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string QueueReporting {
                get {
                    return ((string)(this[this.tableAcdConversation.QueueReportingColumn]));
                }
                set {
                    this[this.tableAcdConversation.QueueReportingColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan DurationInQueue {
                get {
                    return ((global::System.TimeSpan)(this[this.tableAcdConversation.DurationInQueueColumn]));
                }
                set {
                    this[this.tableAcdConversation.DurationInQueueColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime TimeOfferedToQueue {
                get {
                    return ((global::System.DateTime)(this[this.tableAcdConversation.TimeOfferedToQueueColumn]));
                }
                set {
                    this[this.tableAcdConversation.TimeOfferedToQueueColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime TimeOfferedToSystem {
                get {
                    return ((global::System.DateTime)(this[this.tableAcdConversation.TimeOfferedToSystemColumn]));
                }
                set {
                    this[this.tableAcdConversation.TimeOfferedToSystemColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TransferCount {
                get {
                    return ((int)(this[this.tableAcdConversation.TransferCountColumn]));
                }
                set {
                    this[this.tableAcdConversation.TransferCountColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan TargetDurationForServiceLevel {
                get {
                    return ((global::System.TimeSpan)(this[this.tableAcdConversation.TargetDurationForServiceLevelColumn]));
                }
                set {
                    this[this.tableAcdConversation.TargetDurationForServiceLevelColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime TimeOfLastCustomerResponse {
                get {
                    return ((global::System.DateTime)(this[this.tableAcdConversation.TimeOfLastCustomerResponseColumn]));
                }
                set {
                    this[this.tableAcdConversation.TimeOfLastCustomerResponseColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public object SupplementalDetails {
                get {
                    try {
                        return ((object)(this[this.tableAcdConversation.SupplementalDetailsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SupplementalDetails\' in table \'AcdConversation\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableAcdConversation.SupplementalDetailsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MediaSpecificInfo {
                get {
                    return ((string)(this[this.tableAcdConversation.MediaSpecificInfoColumn]));
                }
                set {
                    this[this.tableAcdConversation.MediaSpecificInfoColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ClassificationCodeRequired {
                get {
                    return ((bool)(this[this.tableAcdConversation.ClassificationCodeRequiredColumn]));
                }
                set {
                    this[this.tableAcdConversation.ClassificationCodeRequiredColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Direction {
                get {
                    return ((int)(this[this.tableAcdConversation.DirectionColumn]));
                }
                set {
                    this[this.tableAcdConversation.DirectionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Type {
                get {
                    return ((int)(this[this.tableAcdConversation.TypeColumn]));
                }
                set {
                    this[this.tableAcdConversation.TypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Native {
                get {
                    return ((bool)(this[this.tableAcdConversation.NativeColumn]));
                }
                set {
                    this[this.tableAcdConversation.NativeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public object UiState {
                get {
                    try {
                        return ((object)(this[this.tableAcdConversation.UiStateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UiState\' in table \'AcdConversation\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAcdConversation.UiStateColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime TimeOfLastTransition {
                get {
                    return ((global::System.DateTime)(this[this.tableAcdConversation.TimeOfLastTransitionColumn]));
                }
                set {
                    this[this.tableAcdConversation.TimeOfLastTransitionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationData.QueueNowRow QueueNowRow {
                get {
                    return ((QueueNowRow)(this.GetParentRow(this.Table.ParentRelations["FK_QueueNow_AcdConversation"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_QueueNow_AcdConversation"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationData.AgentStateRow AgentStateRow {
                get {
                    return ((AgentStateRow)(this.GetParentRow(this.Table.ParentRelations["FK_AgentState_AcdConversation"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_AgentState_AcdConversation"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSupplementalDetailsNull() {
                return this.IsNull(this.tableAcdConversation.SupplementalDetailsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSupplementalDetailsNull() {
                this[this.tableAcdConversation.SupplementalDetailsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUiStateNull() {
                return this.IsNull(this.tableAcdConversation.UiStateColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUiStateNull() {
                this[this.tableAcdConversation.UiStateColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class VisualQueueRow : global::System.Data.DataRow {
            private VisualQueueDataTable tableVisualQueue;

            public System.Collections.Generic.IDictionary<string, jaltaRen.Framework.Common.Collections.MatchedPair<string>> SupplementalDetailsDictionary
            {
                get
                {
                    if (this.IsSupplementalDetailsNull() == false)
                        return (this.SupplementalDetails as System.Collections.Generic.IDictionary<string, jaltaRen.Framework.Common.Collections.MatchedPair<string>>);
                    return null;
                }
                set
                {
                    this.SupplementalDetails = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal VisualQueueRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableVisualQueue = ((VisualQueueDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid QueueId {
                get {
                    return ((global::System.Guid)(this[this.tableVisualQueue.QueueIdColumn]));
                }
                set {
                    this[this.tableVisualQueue.QueueIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ConversationId {
                get {
                    return ((string)(this[this.tableVisualQueue.ConversationIdColumn]));
                }
                set {
                    this[this.tableVisualQueue.ConversationIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int State {
                get {
                    try {
                        return ((int)(this[this.tableVisualQueue.StateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'State\' in table \'VisualQueue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVisualQueue.StateColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Position {
                get {
                    try {
                        return ((int)(this[this.tableVisualQueue.PositionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Position\' in table \'VisualQueue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVisualQueue.PositionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime TimeOffered {
                get {
                    return ((global::System.DateTime)(this[this.tableVisualQueue.TimeOfferedColumn]));
                }
                set {
                    this[this.tableVisualQueue.TimeOfferedColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Dialable {
                get {
                    try {
                        return ((string)(this[this.tableVisualQueue.DialableColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Dialable\' in table \'VisualQueue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVisualQueue.DialableColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableVisualQueue.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'VisualQueue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVisualQueue.NameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TransferCount {
                get {
                    try {
                        return ((int)(this[this.tableVisualQueue.TransferCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TransferCount\' in table \'VisualQueue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVisualQueue.TransferCountColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime OriginalTimeOffered {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableVisualQueue.OriginalTimeOfferedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OriginalTimeOffered\' in table \'VisualQueue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVisualQueue.OriginalTimeOfferedColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Priority {
                get {
                    try {
                        return ((int)(this[this.tableVisualQueue.PriorityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Priority\' in table \'VisualQueue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVisualQueue.PriorityColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime TimeAbandoned {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableVisualQueue.TimeAbandonedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TimeAbandoned\' in table \'VisualQueue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVisualQueue.TimeAbandonedColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastCallbackTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableVisualQueue.LastCallbackTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastCallbackTime\' in table \'VisualQueue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVisualQueue.LastCallbackTimeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid LastCallbackEmployee {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableVisualQueue.LastCallbackEmployeeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastCallbackEmployee\' in table \'VisualQueue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVisualQueue.LastCallbackEmployeeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DNISNumber {
                get {
                    if ((this.IsDNISNumberNull() == true)) {
                        return global::System.String.Empty;
                    }
                    return ((string)(this[this.tableVisualQueue.DNISNumberColumn]));
                }
                set {
                    this[this.tableVisualQueue.DNISNumberColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DNISName {
                get {
                    if ((this.IsDNISNameNull() == true)) {
                        return global::System.String.Empty;
                    }
                    return ((string)(this[this.tableVisualQueue.DNISNameColumn]));
                }
                set {
                    this[this.tableVisualQueue.DNISNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CollectedDigits {
                get {
                    if ((this.IsCollectedDigitsNull() == true)) {
                        return global::System.String.Empty;
                    }
                    return ((string)(this[this.tableVisualQueue.CollectedDigitsColumn]));
                }
                set {
                    this[this.tableVisualQueue.CollectedDigitsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CollectedInfo {
                get {
                    if ((this.IsCollectedInfoNull() == true)) {
                        return global::System.String.Empty;
                    }
                    return ((string)(this[this.tableVisualQueue.CollectedInfoColumn]));
                }
                set {
                    this[this.tableVisualQueue.CollectedInfoColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCallback {
                get {
                    return ((bool)(this[this.tableVisualQueue.IsCallbackColumn]));
                }
                set {
                    this[this.tableVisualQueue.IsCallbackColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string QueueDialable {
                get {
                    return ((string)(this[this.tableVisualQueue.QueueDialableColumn]));
                }
                set {
                    this[this.tableVisualQueue.QueueDialableColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string QueueName {
                get {
                    return ((string)(this[this.tableVisualQueue.QueueNameColumn]));
                }
                set {
                    this[this.tableVisualQueue.QueueNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid QueueMediaServerId {
                get {
                    return ((global::System.Guid)(this[this.tableVisualQueue.QueueMediaServerIdColumn]));
                }
                set {
                    this[this.tableVisualQueue.QueueMediaServerIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan TargetTimeForServiceLevel {
                get {
                    return ((global::System.TimeSpan)(this[this.tableVisualQueue.TargetTimeForServiceLevelColumn]));
                }
                set {
                    this[this.tableVisualQueue.TargetTimeForServiceLevelColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string QueueReporting {
                get {
                    return ((string)(this[this.tableVisualQueue.QueueReportingColumn]));
                }
                set {
                    this[this.tableVisualQueue.QueueReportingColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int QueueMediaServerType {
                get {
                    return ((int)(this[this.tableVisualQueue.QueueMediaServerTypeColumn]));
                }
                set {
                    this[this.tableVisualQueue.QueueMediaServerTypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan EstimatedWaitTime {
                get {
                    return ((global::System.TimeSpan)(this[this.tableVisualQueue.EstimatedWaitTimeColumn]));
                }
                set {
                    this[this.tableVisualQueue.EstimatedWaitTimeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public object SupplementalDetails {
                get {
                    try {
                        return ((object)(this[this.tableVisualQueue.SupplementalDetailsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SupplementalDetails\' in table \'VisualQueue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVisualQueue.SupplementalDetailsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ClassificationCodeRequired {
                get {
                    return ((bool)(this[this.tableVisualQueue.ClassificationCodeRequiredColumn]));
                }
                set {
                    this[this.tableVisualQueue.ClassificationCodeRequiredColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CallID {
                get {
                    return ((string)(this[this.tableVisualQueue.CallIDColumn]));
                }
                set {
                    this[this.tableVisualQueue.CallIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHPiQ {
                get {
                    try {
                        return ((bool)(this[this.tableVisualQueue.IsHPiQColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsHPiQ\' in table \'VisualQueue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVisualQueue.IsHPiQColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationData.QueueNowRow QueueNowRow {
                get {
                    return ((QueueNowRow)(this.GetParentRow(this.Table.ParentRelations["FK_QueueNow_VisualQueue"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_QueueNow_VisualQueue"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStateNull() {
                return this.IsNull(this.tableVisualQueue.StateColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStateNull() {
                this[this.tableVisualQueue.StateColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPositionNull() {
                return this.IsNull(this.tableVisualQueue.PositionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPositionNull() {
                this[this.tableVisualQueue.PositionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDialableNull() {
                return this.IsNull(this.tableVisualQueue.DialableColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDialableNull() {
                this[this.tableVisualQueue.DialableColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableVisualQueue.NameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableVisualQueue.NameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTransferCountNull() {
                return this.IsNull(this.tableVisualQueue.TransferCountColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTransferCountNull() {
                this[this.tableVisualQueue.TransferCountColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOriginalTimeOfferedNull() {
                return this.IsNull(this.tableVisualQueue.OriginalTimeOfferedColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOriginalTimeOfferedNull() {
                this[this.tableVisualQueue.OriginalTimeOfferedColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPriorityNull() {
                return this.IsNull(this.tableVisualQueue.PriorityColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPriorityNull() {
                this[this.tableVisualQueue.PriorityColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTimeAbandonedNull() {
                return this.IsNull(this.tableVisualQueue.TimeAbandonedColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTimeAbandonedNull() {
                this[this.tableVisualQueue.TimeAbandonedColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastCallbackTimeNull() {
                return this.IsNull(this.tableVisualQueue.LastCallbackTimeColumn);
            }
        }
    }
}

#pragma warning restore 1591
