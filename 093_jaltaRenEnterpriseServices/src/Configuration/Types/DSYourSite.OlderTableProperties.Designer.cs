#pragma warning disable 1591

namespace jaltaRen.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_AccountCodeDataTable tblConfig_AccountCode {
            get {
                return this.tabletblConfig_AccountCode;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_AgentDataTable tblConfig_Agent {
            get {
                return this.tabletblConfig_Agent;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_AgentGroupDataTable tblConfig_AgentGroup {
            get {
                return this.tabletblConfig_AgentGroup;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_AgentGroupMembersDataTable tblConfig_AgentGroupMembers {
            get {
                return this.tabletblConfig_AgentGroupMembers;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_ANIDataTable tblConfig_ANI {
            get {
                return this.tabletblConfig_ANI;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_Attributes_6150_EmployeeDataTable tblConfig_Attributes_6150_Employee {
            get {
                return this.tabletblConfig_Attributes_6150_Employee;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_Attributes_Chat_QueueDataTable tblConfig_Attributes_Chat_Queue {
            get {
                return this.tabletblConfig_Attributes_Chat_Queue;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_Attributes_Exchange_AgentGroupDataTable tblConfig_Attributes_Exchange_AgentGroup {
            get {
                return this.tabletblConfig_Attributes_Exchange_AgentGroup;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_Attributes_Exchange_QueueDataTable tblConfig_Attributes_Exchange_Queue {
            get {
                return this.tabletblConfig_Attributes_Exchange_Queue;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_Attributes_Fax_AgentGroupDataTable tblConfig_Attributes_Fax_AgentGroup {
            get {
                return this.tabletblConfig_Attributes_Fax_AgentGroup;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_Attributes_Fax_QueueDataTable tblConfig_Attributes_Fax_Queue {
            get {
                return this.tabletblConfig_Attributes_Fax_Queue;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_Attributes_Mitai_QueueDataTable tblConfig_Attributes_Mitai_Queue {
            get {
                return this.tabletblConfig_Attributes_Mitai_Queue;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_Attributes_User_EmployeeDataTable tblConfig_Attributes_User_Employee {
            get {
                return this.tabletblConfig_Attributes_User_Employee;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_DNISDataTable tblConfig_DNIS {
            get {
                return this.tabletblConfig_DNIS;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_DNISGroupDataTable tblConfig_DNISGroup {
            get {
                return this.tabletblConfig_DNISGroup;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_DNISGroupMembersDataTable tblConfig_DNISGroupMembers {
            get {
                return this.tabletblConfig_DNISGroupMembers;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_EmployeeDataTable tblConfig_Employee {
            get {
                return this.tabletblConfig_Employee;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_EmployeeExtensionMembersDataTable tblConfig_EmployeeExtensionMembers {
            get {
                return this.tabletblConfig_EmployeeExtensionMembers;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_EmployeeGroupDataTable tblConfig_EmployeeGroup {
            get {
                return this.tabletblConfig_EmployeeGroup;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_EmployeeGroupMembersDataTable tblConfig_EmployeeGroupMembers {
            get {
                return this.tabletblConfig_EmployeeGroupMembers;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_Exchange_ResponseDataTable tblConfig_Exchange_Response {
            get {
                return this.tabletblConfig_Exchange_Response;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_ExtensionDataTable tblConfig_Extension {
            get {
                return this.tabletblConfig_Extension;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_ExtensionGroupDataTable tblConfig_ExtensionGroup {
            get {
                return this.tabletblConfig_ExtensionGroup;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_ExtensionGroupMembersDataTable tblConfig_ExtensionGroupMembers {
            get {
                return this.tabletblConfig_ExtensionGroupMembers;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_IQueueActionDataTable tblConfig_IQueueAction {
            get {
                return this.tabletblConfig_IQueueAction;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_IQueueActionGroupDataTable tblConfig_IQueueActionGroup {
            get {
                return this.tabletblConfig_IQueueActionGroup;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_IQueueActionGroupMembersDataTable tblConfig_IQueueActionGroupMembers {
            get {
                return this.tabletblConfig_IQueueActionGroupMembers;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_IQueueExitReasonDataTable tblConfig_IQueueExitReason {
            get {
                return this.tabletblConfig_IQueueExitReason;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_IQueueVoiceCallbackQueueDataTable tblConfig_IQueueVoiceCallbackQueue {
            get {
                return this.tabletblConfig_IQueueVoiceCallbackQueue;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_IQueueVoiceCallbackQueueGroupDataTable tblConfig_IQueueVoiceCallbackQueueGroup {
            get {
                return this.tabletblConfig_IQueueVoiceCallbackQueueGroup;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_IQueueVoiceCallbackQueueGroupMembersDataTable tblConfig_IQueueVoiceCallbackQueueGroupMembers {
            get {
                return this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_IQueueWebCallbackQueueDataTable tblConfig_IQueueWebCallbackQueue {
            get {
                return this.tabletblConfig_IQueueWebCallbackQueue;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_IQueueWebCallbackQueueGroupDataTable tblConfig_IQueueWebCallbackQueueGroup {
            get {
                return this.tabletblConfig_IQueueWebCallbackQueueGroup;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_IQueueWebCallbackQueueGroupMembersDataTable tblConfig_IQueueWebCallbackQueueGroupMembers {
            get {
                return this.tabletblConfig_IQueueWebCallbackQueueGroupMembers;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_MakeBusyReasonCodeDataTable tblConfig_MakeBusyReasonCode {
            get {
                return this.tabletblConfig_MakeBusyReasonCode;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_QueueDataTable tblConfig_Queue {
            get {
                return this.tabletblConfig_Queue;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_QueueAgentGroupMembersDataTable tblConfig_QueueAgentGroupMembers {
            get {
                return this.tabletblConfig_QueueAgentGroupMembers;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_QueueControlPlanDataTable tblConfig_QueueControlPlan {
            get {
                return this.tabletblConfig_QueueControlPlan;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_QueueControlPlan_DecisionTreeDataTable tblConfig_QueueControlPlan_DecisionTree {
            get {
                return this.tabletblConfig_QueueControlPlan_DecisionTree;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_QueueGroupDataTable tblConfig_QueueGroup {
            get {
                return this.tabletblConfig_QueueGroup;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_QueueGroupMembersDataTable tblConfig_QueueGroupMembers {
            get {
                return this.tabletblConfig_QueueGroupMembers;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_QueueSpectrumsDataTable tblConfig_QueueSpectrums {
            get {
                return this.tabletblConfig_QueueSpectrums;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_ScheduleDataTable tblConfig_Schedule {
            get {
                return this.tabletblConfig_Schedule;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_Schedule_ExclusionDaysDataTable tblConfig_Schedule_ExclusionDays {
            get {
                return this.tabletblConfig_Schedule_ExclusionDays;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_Schedule_ExclusionDaysListDataTable tblConfig_Schedule_ExclusionDaysList {
            get {
                return this.tabletblConfig_Schedule_ExclusionDaysList;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_TeamDataTable tblConfig_Team {
            get {
                return this.tabletblConfig_Team;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_TeamAgentGroupMembersDataTable tblConfig_TeamAgentGroupMembers {
            get {
                return this.tabletblConfig_TeamAgentGroupMembers;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_TrunkDataTable tblConfig_Trunk {
            get {
                return this.tabletblConfig_Trunk;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_TrunkGroupDataTable tblConfig_TrunkGroup {
            get {
                return this.tabletblConfig_TrunkGroup;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_TrunkGroupMembersDataTable tblConfig_TrunkGroupMembers {
            get {
                return this.tabletblConfig_TrunkGroupMembers;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_CA_SubscriberDataTable tblConfig_CA_Subscriber {
            get {
                return this.tabletblConfig_CA_Subscriber;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_CA_SubscriberAccountCodeMembersDataTable tblConfig_CA_SubscriberAccountCodeMembers {
            get {
                return this.tabletblConfig_CA_SubscriberAccountCodeMembers;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_CA_SubscriberExtensionMembersDataTable tblConfig_CA_SubscriberExtensionMembers {
            get {
                return this.tabletblConfig_CA_SubscriberExtensionMembers;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_CA_SubscriberGroupDataTable tblConfig_CA_SubscriberGroup {
            get {
                return this.tabletblConfig_CA_SubscriberGroup;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_CA_SubscriberGroup_MembersDataTable tblConfig_CA_SubscriberGroup_Members {
            get {
                return this.tabletblConfig_CA_SubscriberGroup_Members;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_CA_SubscriberPlanDataTable tblConfig_CA_SubscriberPlan {
            get {
                return this.tabletblConfig_CA_SubscriberPlan;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersDataTable tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members {
            get {
                return this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_CA_SubscriberPlanDNISRatesDataTable tblConfig_CA_SubscriberPlanDNISRates {
            get {
                return this.tabletblConfig_CA_SubscriberPlanDNISRates;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_CA_CallTypeDataTable tblConfig_CA_CallType {
            get {
                return this.tabletblConfig_CA_CallType;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_CA_BillingPeriodOptionDataTable tblConfig_CA_BillingPeriodOption {
            get {
                return this.tabletblConfig_CA_BillingPeriodOption;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_CA_CarrierPlanDataTable tblConfig_CA_CarrierPlan {
            get {
                return this.tabletblConfig_CA_CarrierPlan;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_CA_CarrierPlanDNISRatesDataTable tblConfig_CA_CarrierPlanDNISRates {
            get {
                return this.tabletblConfig_CA_CarrierPlanDNISRates;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_CA_DigitPatternsDataTable tblConfig_CA_DigitPatterns {
            get {
                return this.tabletblConfig_CA_DigitPatterns;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_DNDReasonCodeDataTable tblConfig_DNDReasonCode {
            get {
                return this.tabletblConfig_DNDReasonCode;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_CA_DigitPatterns_SubscriberRate_MembersDataTable tblConfig_CA_DigitPatterns_SubscriberRate_Members {
            get {
                return this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_CA_PhoneNumberGroupDataTable tblConfig_CA_PhoneNumberGroup {
            get {
                return this.tabletblConfig_CA_PhoneNumberGroup;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_CA_PhoneNumberGroupMembersDataTable tblConfig_CA_PhoneNumberGroupMembers {
            get {
                return this.tabletblConfig_CA_PhoneNumberGroupMembers;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_CA_RateDataTable tblConfig_CA_Rate {
            get {
                return this.tabletblConfig_CA_Rate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblConfig_CA_ChargeBandDataTable tblConfig_CA_ChargeBand {
            get {
                return this.tabletblConfig_CA_ChargeBand;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblCCS_RecurrenceDataTable tblCCS_Recurrence {
            get {
                return this.tabletblCCS_Recurrence;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblEnterprise_ClusterNameDataTable tblEnterprise_ClusterName {
            get {
                return this.tabletblEnterprise_ClusterName;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public tblEnterprise_ComputerDataTable tblEnterprise_Computer {
            get {
                return this.tabletblEnterprise_Computer;
            }
        }
    }
}
#pragma warning restore 1591
