#pragma warning disable 1591

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSVA : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_EmployeeRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FirstName {
                get {
                     return ((string)(this[this.tabletblConfig_Employee.FirstNameColumn]));
                }
                set {
                     this[this.tabletblConfig_Employee.FirstNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LastName {
                get {
                     return ((string)(this[this.tabletblConfig_Employee.LastNameColumn]));
                }
                set {
                     this[this.tabletblConfig_Employee.LastNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MiddleName {
                get {
                    try {
                         return ((string)(this[this.tabletblConfig_Employee.MiddleNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                         throw new global::System.Data.StrongTypingException("The value for column \'MiddleName\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                     this[this.tabletblConfig_Employee.MiddleNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Suffix {
                get {
                    try {
                         return ((string)(this[this.tabletblConfig_Employee.SuffixColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                         throw new global::System.Data.StrongTypingException("The value for column \'Suffix\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                     this[this.tabletblConfig_Employee.SuffixColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                     return ((string)(this[this.tabletblConfig_Employee.ReportingColumn]));
                }
                set {
                     this[this.tabletblConfig_Employee.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool isRealTime {
                get {
                     return ((bool)(this[this.tabletblConfig_Employee.isRealTimeColumn]));
                }
                set {
                     this[this.tabletblConfig_Employee.isRealTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Active_Date {
                get {
                     return ((global::System.DateTime)(this[this.tabletblConfig_Employee.Active_DateColumn]));
                }
                set {
                     this[this.tabletblConfig_Employee.Active_DateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Auto_Programmed {
                get {
                     return ((bool)(this[this.tabletblConfig_Employee.Auto_ProgrammedColumn]));
                }
                set {
                     this[this.tabletblConfig_Employee.Auto_ProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified {
                get {
                     return ((global::System.DateTime)(this[this.tabletblConfig_Employee.Last_ModifiedColumn]));
                }
                set {
                     this[this.tabletblConfig_Employee.Last_ModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EmailAddress {
                get {
                     return ((string)(this[this.tabletblConfig_Employee.EmailAddressColumn]));
                }
                set {
                     this[this.tabletblConfig_Employee.EmailAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsScheduled {
                get {
                     return ((bool)(this[this.tabletblConfig_Employee.IsScheduledColumn]));
                }
                set {
                     this[this.tabletblConfig_Employee.IsScheduledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSupervisor {
                get {
                     return ((bool)(this[this.tabletblConfig_Employee.IsSupervisorColumn]));
                }
                set {
                     this[this.tabletblConfig_Employee.IsSupervisorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid SubscriberPlanID {
                get {
                    try {
                         return ((global::System.Guid)(this[this.tabletblConfig_Employee.SubscriberPlanIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                         throw new global::System.Data.StrongTypingException("The value for column \'SubscriberPlanID\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                     this[this.tabletblConfig_Employee.SubscriberPlanIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NickName {
                get {
                    try {
                         return ((string)(this[this.tabletblConfig_Employee.NickNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                         throw new global::System.Data.StrongTypingException("The value for column \'NickName\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                     this[this.tabletblConfig_Employee.NickNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsResiliant {
                get {
                    try {
                         return ((bool)(this[this.tabletblConfig_Employee.IsResiliantColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                         throw new global::System.Data.StrongTypingException("The value for column \'IsResiliant\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                     this[this.tabletblConfig_Employee.IsResiliantColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMiddleNameNull() {
                 return this.IsNull(this.tabletblConfig_Employee.MiddleNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMiddleNameNull() {
                 this[this.tabletblConfig_Employee.MiddleNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSuffixNull() {
                 return this.IsNull(this.tabletblConfig_Employee.SuffixColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSuffixNull() {
                 this[this.tabletblConfig_Employee.SuffixColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSubscriberPlanIDNull() {
                 return this.IsNull(this.tabletblConfig_Employee.SubscriberPlanIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSubscriberPlanIDNull() {
                 this[this.tabletblConfig_Employee.SubscriberPlanIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNickNameNull() {
                 return this.IsNull(this.tabletblConfig_Employee.NickNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNickNameNull() {
                 this[this.tabletblConfig_Employee.NickNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsResiliantNull() {
                 return this.IsNull(this.tabletblConfig_Employee.IsResiliantColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsResiliantNull() {
                 this[this.tabletblConfig_Employee.IsResiliantColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeExtensionMembersRow[] GettblConfig_EmployeeExtensionMembersRows() {
                 return ((tblConfig_EmployeeExtensionMembersRow[])(this.GetChildRows(this.Table.ChildRelations["FK_tblConfig_Employee_tblConfig_EmployeeExtensionMembers"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentRow[] GettblConfig_AgentRows() {
                 return ((tblConfig_AgentRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_Agent_fk_constraint"])));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_QueueRow : global::System.Data.DataRow {
            
            private tblConfig_QueueDataTable tabletblConfig_Queue;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_QueueRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Queue = ((tblConfig_QueueDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                     return ((global::System.Guid)(this[this.tabletblConfig_Queue.PkeyColumn]));
                }
                set {
                     this[this.tabletblConfig_Queue.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                     return ((string)(this[this.tabletblConfig_Queue.NameColumn]));
                }
                set {
                     this[this.tabletblConfig_Queue.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                     return ((string)(this[this.tabletblConfig_Queue.ReportingColumn]));
                }
                set {
                     this[this.tabletblConfig_Queue.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified {
                get {
                     return ((global::System.DateTime)(this[this.tabletblConfig_Queue.Last_ModifiedColumn]));
                }
                set {
                     this[this.tabletblConfig_Queue.Last_ModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Short_Abd {
                get {
                     return ((int)(this[this.tabletblConfig_Queue.Short_AbdColumn]));
                }
                set {
                     this[this.tabletblConfig_Queue.Short_AbdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Short_Talk {
                get {
                     return ((int)(this[this.tabletblConfig_Queue.Short_TalkColumn]));
                }
                set {
                     this[this.tabletblConfig_Queue.Short_TalkColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Service_Level {
                get {
                     return ((int)(this[this.tabletblConfig_Queue.Service_LevelColumn]));
                }
                set {
                     this[this.tabletblConfig_Queue.Service_LevelColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Dialable {
                get {
                     return ((string)(this[this.tabletblConfig_Queue.DialableColumn]));
                }
                set {
                     this[this.tabletblConfig_Queue.DialableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Auto_Programmed {
                get {
                     return ((bool)(this[this.tabletblConfig_Queue.Auto_ProgrammedColumn]));
                }
                set {
                     this[this.tabletblConfig_Queue.Auto_ProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short ServiceLevelGoalPercentage {
                get {
                     return ((short)(this[this.tabletblConfig_Queue.ServiceLevelGoalPercentageColumn]));
                }
                set {
                     this[this.tabletblConfig_Queue.ServiceLevelGoalPercentageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNode {
                get {
                     return ((global::System.Guid)(this[this.tabletblConfig_Queue.FKNodeColumn]));
                }
                set {
                     this[this.tabletblConfig_Queue.FKNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKBusinessHourProfileForRealTimeAndReporting {
                get {
                    try {
                         return ((global::System.Guid)(this[this.tabletblConfig_Queue.FKBusinessHourProfileForRealTimeAndReportingColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                         throw new global::System.Data.StrongTypingException("The value for column \'FKBusinessHourProfileForRealTimeAndReporting\' in table \'tblConfig_Queue\' is DBNull.", e);
                    }
                }
                set {
                     this[this.tabletblConfig_Queue.FKBusinessHourProfileForRealTimeAndReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool GenerateRealTimeStatsDuringBusHoursOnly {
                get {
                     return ((bool)(this[this.tabletblConfig_Queue.GenerateRealTimeStatsDuringBusHoursOnlyColumn]));
                }
                set {
                     this[this.tabletblConfig_Queue.GenerateRealTimeStatsDuringBusHoursOnlyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Priority {
                get {
                     return ((int)(this[this.tabletblConfig_Queue.PriorityColumn]));
                }
                set {
                     this[this.tabletblConfig_Queue.PriorityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Interflow {
                get {
                     return ((bool)(this[this.tabletblConfig_Queue.InterflowColumn]));
                }
                set {
                     this[this.tabletblConfig_Queue.InterflowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int InterflowTimeSeconds {
                get {
                     return ((int)(this[this.tabletblConfig_Queue.InterflowTimeSecondsColumn]));
                }
                set {
                     this[this.tabletblConfig_Queue.InterflowTimeSecondsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string InterflowDirectoryNumber {
                get {
                    try {
                         return ((string)(this[this.tabletblConfig_Queue.InterflowDirectoryNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                         throw new global::System.Data.StrongTypingException("The value for column \'InterflowDirectoryNumber\' in table \'tblConfig_Queue\' is DBNull.", e);
                    }
                }
                set {
                     this[this.tabletblConfig_Queue.InterflowDirectoryNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AllowOverflowToInterflowBeforeTimeOut {
                get {
                     return ((bool)(this[this.tabletblConfig_Queue.AllowOverflowToInterflowBeforeTimeOutColumn]));
                }
                set {
                     this[this.tabletblConfig_Queue.AllowOverflowToInterflowBeforeTimeOutColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UnavailableAnswerPointDirectoryNumber {
                get {
                    try {
                         return ((string)(this[this.tabletblConfig_Queue.UnavailableAnswerPointDirectoryNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                         throw new global::System.Data.StrongTypingException("The value for column \'UnavailableAnswerPointDirectoryNumber\' in table \'tblConfig_Queue\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                     this[this.tabletblConfig_Queue.UnavailableAnswerPointDirectoryNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool RealTimeEventsEnabled {
                get {
                     return ((bool)(this[this.tabletblConfig_Queue.RealTimeEventsEnabledColumn]));
                }
                set {
                     this[this.tabletblConfig_Queue.RealTimeEventsEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ExistsOnPBX {
                get {
                     return ((bool)(this[this.tabletblConfig_Queue.ExistsOnPBXColumn]));
                }
                set {
                     this[this.tabletblConfig_Queue.ExistsOnPBXColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LastModifiedIdentity {
                get {
                    try {
                         return ((string)(this[this.tabletblConfig_Queue.LastModifiedIdentityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                         throw new global::System.Data.StrongTypingException("The value for column \'LastModifiedIdentity\' in table \'tblConfig_Queue\' is DBNull.", e);
                    }
                }
                set {
                     this[this.tabletblConfig_Queue.LastModifiedIdentityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool InterflowEnabled {
                get {
                     return ((bool)(this[this.tabletblConfig_Queue.InterflowEnabledColumn]));
                }
                set {
                     this[this.tabletblConfig_Queue.InterflowEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool isActive {
                get {
                     return ((bool)(this[this.tabletblConfig_Queue.isActiveColumn]));
                }
                set {
                     this[this.tabletblConfig_Queue.isActiveColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                     return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint"])));
                }
                set {
                        this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKBusinessHourProfileForRealTimeAndReportingNull() {
                 return this.IsNull(this.tabletblConfig_Queue.FKBusinessHourProfileForRealTimeAndReportingColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKBusinessHourProfileForRealTimeAndReportingNull() {
                 this[this.tabletblConfig_Queue.FKBusinessHourProfileForRealTimeAndReportingColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInterflowDirectoryNumberNull() {
                 return this.IsNull(this.tabletblConfig_Queue.InterflowDirectoryNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInterflowDirectoryNumberNull() {
                 this[this.tabletblConfig_Queue.InterflowDirectoryNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUnavailableAnswerPointDirectoryNumberNull() {
                 return this.IsNull(this.tabletblConfig_Queue.UnavailableAnswerPointDirectoryNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUnavailableAnswerPointDirectoryNumberNull() {
                 this[this.tabletblConfig_Queue.UnavailableAnswerPointDirectoryNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastModifiedIdentityNull() {
                 return this.IsNull(this.tabletblConfig_Queue.LastModifiedIdentityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastModifiedIdentityNull() {
                 this[this.tabletblConfig_Queue.LastModifiedIdentityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueAgentGroupMembersRow[] GettblConfig_QueueAgentGroupMembersRows() {
                 return ((tblConfig_QueueAgentGroupMembersRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Mitai_QueueRow[] GettblConfig_Attributes_Mitai_QueueRows() {
                 return ((tblConfig_Attributes_Mitai_QueueRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint"])));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_QueueAgentGroupMembersRow : global::System.Data.DataRow {
            
            private tblConfig_QueueAgentGroupMembersDataTable tabletblConfig_QueueAgentGroupMembers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_QueueAgentGroupMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_QueueAgentGroupMembers = ((tblConfig_QueueAgentGroupMembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                     return ((global::System.Guid)(this[this.tabletblConfig_QueueAgentGroupMembers.PkeyColumn]));
                }
                set {
                     this[this.tabletblConfig_QueueAgentGroupMembers.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKQueue {
                get {
                     return ((global::System.Guid)(this[this.tabletblConfig_QueueAgentGroupMembers.FKQueueColumn]));
                }
                set {
                     this[this.tabletblConfig_QueueAgentGroupMembers.FKQueueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKAgentGroup {
                get {
                     return ((global::System.Guid)(this[this.tabletblConfig_QueueAgentGroupMembers.FKAgentGroupColumn]));
                }
                set {
                     this[this.tabletblConfig_QueueAgentGroupMembers.FKAgentGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AnswerByPosition {
                get {
                     return ((int)(this[this.tabletblConfig_QueueAgentGroupMembers.AnswerByPositionColumn]));
                }
                set {
                     this[this.tabletblConfig_QueueAgentGroupMembers.AnswerByPositionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OverflowTimeSeconds {
                get {
                     return ((int)(this[this.tabletblConfig_QueueAgentGroupMembers.OverflowTimeSecondsColumn]));
                }
                set {
                     this[this.tabletblConfig_QueueAgentGroupMembers.OverflowTimeSecondsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PredictiveOverflowAverageCallSeconds {
                get {
                     return ((int)(this[this.tabletblConfig_QueueAgentGroupMembers.PredictiveOverflowAverageCallSecondsColumn]));
                }
                set {
                     this[this.tabletblConfig_QueueAgentGroupMembers.PredictiveOverflowAverageCallSecondsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SkillPriority {
                get {
                     return ((int)(this[this.tabletblConfig_QueueAgentGroupMembers.SkillPriorityColumn]));
                }
                set {
                     this[this.tabletblConfig_QueueAgentGroupMembers.SkillPriorityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupRow tblConfig_AgentGroupRow {
                get {
                     return ((tblConfig_AgentGroupRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint"])));
                }
                set {
                        this.SetParentRow(value, this.Table.ParentRelations["tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow tblConfig_QueueRow {
                get {
                     return ((tblConfig_QueueRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint"])));
                }
                set {
                        this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint"]);
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterprise_ClusterNameRow : global::System.Data.DataRow {

            private tblEnterprise_ClusterNameDataTable tabletblEnterprise_ClusterName;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterprise_ClusterNameRow(global::System.Data.DataRowBuilder rb) :
                    base(rb) {
                this.tabletblEnterprise_ClusterName = ((tblEnterprise_ClusterNameDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterprise_ClusterName.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterprise_ClusterName.PkeyColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterprise_ClusterName.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'tblEnterprise_ClusterName\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterprise_ClusterName.NameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tabletblEnterprise_ClusterName.NameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tabletblEnterprise_ClusterName.NameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow[] GettblEnterpriseConfig_NodeRows() {
                return ((tblEnterpriseConfig_NodeRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterprise_ClusterName_tblEnterpriseConfig_Node_fk_constraint"])));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblEnterprise_ComputerRow : global::System.Data.DataRow {
            
            private tblEnterprise_ComputerDataTable tabletblEnterprise_Computer;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterprise_ComputerRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblEnterprise_Computer = ((tblEnterprise_ComputerDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                     return ((global::System.Guid)(this[this.tabletblEnterprise_Computer.PkeyColumn]));
                }
                set {
                     this[this.tabletblEnterprise_Computer.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ComputerName {
                get {
                     return ((string)(this[this.tabletblEnterprise_Computer.ComputerNameColumn]));
                }
                set {
                     this[this.tabletblEnterprise_Computer.ComputerNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ComputerIP {
                get {
                     return ((string)(this[this.tabletblEnterprise_Computer.ComputerIPColumn]));
                }
                set {
                     this[this.tabletblEnterprise_Computer.ComputerIPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ExchangeRouterInboundPort {
                get {
                     return ((int)(this[this.tabletblEnterprise_Computer.ExchangeRouterInboundPortColumn]));
                }
                set {
                     this[this.tabletblEnterprise_Computer.ExchangeRouterInboundPortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CallsWaitingIntervalSeconds {
                get {
                     return ((int)(this[this.tabletblEnterprise_Computer.CallsWaitingIntervalSecondsColumn]));
                }
                set {
                     this[this.tabletblEnterprise_Computer.CallsWaitingIntervalSecondsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PollingDelayMilliseconds {
                get {
                     return ((int)(this[this.tabletblEnterprise_Computer.PollingDelayMillisecondsColumn]));
                }
                set {
                     this[this.tabletblEnterprise_Computer.PollingDelayMillisecondsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AlternateDomainRoot {
                get {
                    try {
                         return ((string)(this[this.tabletblEnterprise_Computer.AlternateDomainRootColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                         throw new global::System.Data.StrongTypingException("The value for column \'AlternateDomainRoot\' in table \'tblEnterprise_Computer\' is DBNull.", e);
                    }
                }
                set {
                     this[this.tabletblEnterprise_Computer.AlternateDomainRootColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DiagnosticsIntervalMinutes {
                get {
                     return ((int)(this[this.tabletblEnterprise_Computer.DiagnosticsIntervalMinutesColumn]));
                }
                set {
                     this[this.tabletblEnterprise_Computer.DiagnosticsIntervalMinutesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MiXMLUsername {
                get {
                    try {
                         return ((string)(this[this.tabletblEnterprise_Computer.MiXMLUsernameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                         throw new global::System.Data.StrongTypingException("The value for column \'MiXMLUsername\' in table \'tblEnterprise_Computer\' is DBNull.", e);
                    }
                }
                set {
                     this[this.tabletblEnterprise_Computer.MiXMLUsernameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MiXMLPassword {
                get {
                    try {
                         return ((string)(this[this.tabletblEnterprise_Computer.MiXMLPasswordColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                         throw new global::System.Data.StrongTypingException("The value for column \'MiXMLPassword\' in table \'tblEnterprise_Computer\' is DBNull.", e);
                    }
                }
                set {
                     this[this.tabletblEnterprise_Computer.MiXMLPasswordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAlternateDomainRootNull() {
                 return this.IsNull(this.tabletblEnterprise_Computer.AlternateDomainRootColumn);
            }
        }
    }
}

#pragma warning restore 1591
