namespace jaltaRen.Application.Data.Configuration {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars(bool initTable) {
            this.tabletblConfig_AccountCode = ((ApplicationData.tblConfig_AccountCodeDataTable)(this.Tables["tblConfig_AccountCode"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_AccountCode != null)) {
                    this.tabletblConfig_AccountCode.InitVars();
                }
            }
            this.tabletblConfig_Agent = ((ApplicationData.tblConfig_AgentDataTable)(this.Tables["tblConfig_Agent"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Agent != null)) {
                    this.tabletblConfig_Agent.InitVars();
                }
            }
            this.tabletblConfig_AgentGroup = ((ApplicationData.tblConfig_AgentGroupDataTable)(this.Tables["tblConfig_AgentGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_AgentGroup != null)) {
                    this.tabletblConfig_AgentGroup.InitVars();
                }
            }
            this.tabletblConfig_AgentGroupMembers = ((ApplicationData.tblConfig_AgentGroupMembersDataTable)(this.Tables["tblConfig_AgentGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_AgentGroupMembers != null)) {
                    this.tabletblConfig_AgentGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_ANI = ((ApplicationData.tblConfig_ANIDataTable)(this.Tables["tblConfig_ANI"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_ANI != null)) {
                    this.tabletblConfig_ANI.InitVars();
                }
            }
            this.tabletblConfig_Attributes_6150_Employee = ((ApplicationData.tblConfig_Attributes_6150_EmployeeDataTable)(this.Tables["tblConfig_Attributes_6150_Employee"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_6150_Employee != null)) {
                    this.tabletblConfig_Attributes_6150_Employee.InitVars();
                }
            }
            this.tabletblConfig_Attributes_Chat_Queue = ((ApplicationData.tblConfig_Attributes_Chat_QueueDataTable)(this.Tables["tblConfig_Attributes_Chat_Queue"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_Chat_Queue != null)) {
                    this.tabletblConfig_Attributes_Chat_Queue.InitVars();
                }
            }
            this.tabletblConfig_Attributes_Exchange_AgentGroup = ((ApplicationData.tblConfig_Attributes_Exchange_AgentGroupDataTable)(this.Tables["tblConfig_Attributes_Exchange_AgentGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_Exchange_AgentGroup != null)) {
                    this.tabletblConfig_Attributes_Exchange_AgentGroup.InitVars();
                }
            }
            this.tabletblConfig_Attributes_Exchange_Queue = ((ApplicationData.tblConfig_Attributes_Exchange_QueueDataTable)(this.Tables["tblConfig_Attributes_Exchange_Queue"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_Exchange_Queue != null)) {
                    this.tabletblConfig_Attributes_Exchange_Queue.InitVars();
                }
            }
            this.tabletblConfig_Attributes_OpenMedia_Queue = ((ApplicationData.tblConfig_Attributes_OpenMedia_QueueDataTable)(this.Tables["tblConfig_Attributes_OpenMedia_Queue"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_OpenMedia_Queue != null)) {
                    this.tabletblConfig_Attributes_OpenMedia_Queue.InitVars();
                }
            }
            this.tabletblConfig_Attributes_SMS_AgentGroup = ((ApplicationData.tblConfig_Attributes_SMS_AgentGroupDataTable)(this.Tables["tblConfig_Attributes_SMS_AgentGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_SMS_AgentGroup != null)) {
                    this.tabletblConfig_Attributes_SMS_AgentGroup.InitVars();
                }
            }
            this.tabletblConfig_Attributes_SMS_Queue = ((ApplicationData.tblConfig_Attributes_SMS_QueueDataTable)(this.Tables["tblConfig_Attributes_SMS_Queue"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_SMS_Queue != null)) {
                    this.tabletblConfig_Attributes_SMS_Queue.InitVars();
                }
            }
            this.tabletblConfig_Attributes_Mitai_Queue = ((ApplicationData.tblConfig_Attributes_Mitai_QueueDataTable)(this.Tables["tblConfig_Attributes_Mitai_Queue"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_Mitai_Queue != null)) {
                    this.tabletblConfig_Attributes_Mitai_Queue.InitVars();
                }
            }
            this.tabletblConfig_Attributes_User_Employee = ((ApplicationData.tblConfig_Attributes_User_EmployeeDataTable)(this.Tables["tblConfig_Attributes_User_Employee"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_User_Employee != null)) {
                    this.tabletblConfig_Attributes_User_Employee.InitVars();
                }
            }
            this.tabletblConfig_DNIS = ((ApplicationData.tblConfig_DNISDataTable)(this.Tables["tblConfig_DNIS"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_DNIS != null)) {
                    this.tabletblConfig_DNIS.InitVars();
                }
            }
            this.tabletblConfig_DNISGroup = ((ApplicationData.tblConfig_DNISGroupDataTable)(this.Tables["tblConfig_DNISGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_DNISGroup != null)) {
                    this.tabletblConfig_DNISGroup.InitVars();
                }
            }
            this.tabletblConfig_DNISGroupMembers = ((ApplicationData.tblConfig_DNISGroupMembersDataTable)(this.Tables["tblConfig_DNISGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_DNISGroupMembers != null)) {
                    this.tabletblConfig_DNISGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_Employee = ((ApplicationData.tblConfig_EmployeeDataTable)(this.Tables["tblConfig_Employee"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Employee != null)) {
                    this.tabletblConfig_Employee.InitVars();
                }
            }
            this.tabletblConfig_EmployeeExtensionMembers = ((ApplicationData.tblConfig_EmployeeExtensionMembersDataTable)(this.Tables["tblConfig_EmployeeExtensionMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_EmployeeExtensionMembers != null)) {
                    this.tabletblConfig_EmployeeExtensionMembers.InitVars();
                }
            }
            this.tabletblConfig_EmployeeGroup = ((ApplicationData.tblConfig_EmployeeGroupDataTable)(this.Tables["tblConfig_EmployeeGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_EmployeeGroup != null)) {
                    this.tabletblConfig_EmployeeGroup.InitVars();
                }
            }
            this.tabletblConfig_EmployeeGroupMembers = ((ApplicationData.tblConfig_EmployeeGroupMembersDataTable)(this.Tables["tblConfig_EmployeeGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_EmployeeGroupMembers != null)) {
                    this.tabletblConfig_EmployeeGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_Exchange_Response = ((ApplicationData.tblConfig_Exchange_ResponseDataTable)(this.Tables["tblConfig_Exchange_Response"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Exchange_Response != null)) {
                    this.tabletblConfig_Exchange_Response.InitVars();
                }
            }
            this.tabletblConfig_Extension = ((ApplicationData.tblConfig_ExtensionDataTable)(this.Tables["tblConfig_Extension"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Extension != null)) {
                    this.tabletblConfig_Extension.InitVars();
                }
            }
            this.tabletblConfig_ExtensionGroup = ((ApplicationData.tblConfig_ExtensionGroupDataTable)(this.Tables["tblConfig_ExtensionGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_ExtensionGroup != null)) {
                    this.tabletblConfig_ExtensionGroup.InitVars();
                }
            }
            this.tabletblConfig_ExtensionGroupMembers = ((ApplicationData.tblConfig_ExtensionGroupMembersDataTable)(this.Tables["tblConfig_ExtensionGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_ExtensionGroupMembers != null)) {
                    this.tabletblConfig_ExtensionGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_GatewayMediaServer = ((ApplicationData.tblConfig_GatewayMediaServerDataTable)(this.Tables["tblConfig_GatewayMediaServer"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_GatewayMediaServer != null)) {
                    this.tabletblConfig_GatewayMediaServer.InitVars();
                }
            }
            this.tabletblConfig_IQueueAction = ((ApplicationData.tblConfig_IQueueActionDataTable)(this.Tables["tblConfig_IQueueAction"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_IQueueAction != null)) {
                    this.tabletblConfig_IQueueAction.InitVars();
                }
            }
            this.tabletblConfig_IQueueActionGroup = ((ApplicationData.tblConfig_IQueueActionGroupDataTable)(this.Tables["tblConfig_IQueueActionGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_IQueueActionGroup != null)) {
                    this.tabletblConfig_IQueueActionGroup.InitVars();
                }
            }
            this.tabletblConfig_IQueueActionGroupMembers = ((ApplicationData.tblConfig_IQueueActionGroupMembersDataTable)(this.Tables["tblConfig_IQueueActionGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_IQueueActionGroupMembers != null)) {
                    this.tabletblConfig_IQueueActionGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_IQueueExitReason = ((ApplicationData.tblConfig_IQueueExitReasonDataTable)(this.Tables["tblConfig_IQueueExitReason"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_IQueueExitReason != null)) {
                    this.tabletblConfig_IQueueExitReason.InitVars();
                }
            }
            this.tabletblConfig_IQueueVoiceCallbackQueue = ((ApplicationData.tblConfig_IQueueVoiceCallbackQueueDataTable)(this.Tables["tblConfig_IQueueVoiceCallbackQueue"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_IQueueVoiceCallbackQueue != null)) {
                    this.tabletblConfig_IQueueVoiceCallbackQueue.InitVars();
                }
            }
            this.tabletblConfig_IQueueVoiceCallbackQueueGroup = ((ApplicationData.tblConfig_IQueueVoiceCallbackQueueGroupDataTable)(this.Tables["tblConfig_IQueueVoiceCallbackQueueGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_IQueueVoiceCallbackQueueGroup != null)) {
                    this.tabletblConfig_IQueueVoiceCallbackQueueGroup.InitVars();
                }
            }
            this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers = ((ApplicationData.tblConfig_IQueueVoiceCallbackQueueGroupMembersDataTable)(this.Tables["tblConfig_IQueueVoiceCallbackQueueGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers != null)) {
                    this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_IQueueWebCallbackQueue = ((ApplicationData.tblConfig_IQueueWebCallbackQueueDataTable)(this.Tables["tblConfig_IQueueWebCallbackQueue"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_IQueueWebCallbackQueue != null)) {
                    this.tabletblConfig_IQueueWebCallbackQueue.InitVars();
                }
            }
            this.tabletblConfig_IQueueWebCallbackQueueGroup = ((ApplicationData.tblConfig_IQueueWebCallbackQueueGroupDataTable)(this.Tables["tblConfig_IQueueWebCallbackQueueGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_IQueueWebCallbackQueueGroup != null)) {
                    this.tabletblConfig_IQueueWebCallbackQueueGroup.InitVars();
                }
            }
            this.tabletblConfig_IQueueWebCallbackQueueGroupMembers = ((ApplicationData.tblConfig_IQueueWebCallbackQueueGroupMembersDataTable)(this.Tables["tblConfig_IQueueWebCallbackQueueGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_IQueueWebCallbackQueueGroupMembers != null)) {
                    this.tabletblConfig_IQueueWebCallbackQueueGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_MakeBusyReasonCode = ((ApplicationData.tblConfig_MakeBusyReasonCodeDataTable)(this.Tables["tblConfig_MakeBusyReasonCode"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_MakeBusyReasonCode != null)) {
                    this.tabletblConfig_MakeBusyReasonCode.InitVars();
                }
            }
            this.tabletblConfig_Queue = ((ApplicationData.tblConfig_QueueDataTable)(this.Tables["tblConfig_Queue"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Queue != null)) {
                    this.tabletblConfig_Queue.InitVars();
                }
            }
            this.tabletblConfig_RingGroupProperties = ((ApplicationData.tblConfig_RingGroupPropertiesDataTable)(this.Tables["tblConfig_RingGroupProperties"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_RingGroupProperties != null)) {
                    this.tabletblConfig_RingGroupProperties.InitVars();
                }
            }
            this.tabletblConfig_QueueAgentGroupMembers = ((ApplicationData.tblConfig_QueueAgentGroupMembersDataTable)(this.Tables["tblConfig_QueueAgentGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_QueueAgentGroupMembers != null)) {
                    this.tabletblConfig_QueueAgentGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_QueueControlPlan = ((ApplicationData.tblConfig_QueueControlPlanDataTable)(this.Tables["tblConfig_QueueControlPlan"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_QueueControlPlan != null)) {
                    this.tabletblConfig_QueueControlPlan.InitVars();
                }
            }
            this.tabletblConfig_QueueControlPlan_DecisionTree = ((ApplicationData.tblConfig_QueueControlPlan_DecisionTreeDataTable)(this.Tables["tblConfig_QueueControlPlan_DecisionTree"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_QueueControlPlan_DecisionTree != null)) {
                    this.tabletblConfig_QueueControlPlan_DecisionTree.InitVars();
                }
            }
            this.tabletblConfig_QueueGroup = ((ApplicationData.tblConfig_QueueGroupDataTable)(this.Tables["tblConfig_QueueGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_QueueGroup != null)) {
                    this.tabletblConfig_QueueGroup.InitVars();
                }
            }
            this.tabletblConfig_QueueGroupMembers = ((ApplicationData.tblConfig_QueueGroupMembersDataTable)(this.Tables["tblConfig_QueueGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_QueueGroupMembers != null)) {
                    this.tabletblConfig_QueueGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_QueueSpectrums = ((ApplicationData.tblConfig_QueueSpectrumsDataTable)(this.Tables["tblConfig_QueueSpectrums"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_QueueSpectrums != null)) {
                    this.tabletblConfig_QueueSpectrums.InitVars();
                }
            }
            this.tabletblConfig_Schedule = ((ApplicationData.tblConfig_ScheduleDataTable)(this.Tables["tblConfig_Schedule"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Schedule != null)) {
                    this.tabletblConfig_Schedule.InitVars();
                }
            }
            this.tabletblConfig_Schedule_ExclusionDays = ((ApplicationData.tblConfig_Schedule_ExclusionDaysDataTable)(this.Tables["tblConfig_Schedule_ExclusionDays"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Schedule_ExclusionDays != null)) {
                    this.tabletblConfig_Schedule_ExclusionDays.InitVars();
                }
            }
            this.tabletblConfig_Schedule_ExclusionDaysList = ((ApplicationData.tblConfig_Schedule_ExclusionDaysListDataTable)(this.Tables["tblConfig_Schedule_ExclusionDaysList"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Schedule_ExclusionDaysList != null)) {
                    this.tabletblConfig_Schedule_ExclusionDaysList.InitVars();
                }
            }
            this.tabletblConfig_Team = ((ApplicationData.tblConfig_TeamDataTable)(this.Tables["tblConfig_Team"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Team != null)) {
                    this.tabletblConfig_Team.InitVars();
                }
            }
            this.tabletblConfig_TeamAgentGroupMembers = ((ApplicationData.tblConfig_TeamAgentGroupMembersDataTable)(this.Tables["tblConfig_TeamAgentGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_TeamAgentGroupMembers != null)) {
                    this.tabletblConfig_TeamAgentGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_Trunk = ((ApplicationData.tblConfig_TrunkDataTable)(this.Tables["tblConfig_Trunk"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Trunk != null)) {
                    this.tabletblConfig_Trunk.InitVars();
                }
            }
            this.tabletblConfig_TrunkGroup = ((ApplicationData.tblConfig_TrunkGroupDataTable)(this.Tables["tblConfig_TrunkGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_TrunkGroup != null)) {
                    this.tabletblConfig_TrunkGroup.InitVars();
                }
            }
            this.tabletblConfig_TrunkGroupMembers = ((ApplicationData.tblConfig_TrunkGroupMembersDataTable)(this.Tables["tblConfig_TrunkGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_TrunkGroupMembers != null)) {
                    this.tabletblConfig_TrunkGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_CA_Subscriber = ((ApplicationData.tblConfig_CA_SubscriberDataTable)(this.Tables["tblConfig_CA_Subscriber"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_Subscriber != null)) {
                    this.tabletblConfig_CA_Subscriber.InitVars();
                }
            }
            this.tabletblConfig_CA_SubscriberAccountCodeMembers = ((ApplicationData.tblConfig_CA_SubscriberAccountCodeMembersDataTable)(this.Tables["tblConfig_CA_SubscriberAccountCodeMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_SubscriberAccountCodeMembers != null)) {
                    this.tabletblConfig_CA_SubscriberAccountCodeMembers.InitVars();
                }
            }
            this.tabletblConfig_CA_SubscriberExtensionMembers = ((ApplicationData.tblConfig_CA_SubscriberExtensionMembersDataTable)(this.Tables["tblConfig_CA_SubscriberExtensionMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_SubscriberExtensionMembers != null)) {
                    this.tabletblConfig_CA_SubscriberExtensionMembers.InitVars();
                }
            }
            this.tabletblConfig_CA_SubscriberGroup = ((ApplicationData.tblConfig_CA_SubscriberGroupDataTable)(this.Tables["tblConfig_CA_SubscriberGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_SubscriberGroup != null)) {
                    this.tabletblConfig_CA_SubscriberGroup.InitVars();
                }
            }
            this.tabletblConfig_CA_SubscriberPlan = ((ApplicationData.tblConfig_CA_SubscriberPlanDataTable)(this.Tables["tblConfig_CA_SubscriberPlan"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_SubscriberPlan != null)) {
                    this.tabletblConfig_CA_SubscriberPlan.InitVars();
                }
            }
            this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members = ((ApplicationData.tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersDataTable)(this.Tables["tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members != null)) {
                    this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.InitVars();
                }
            }
            this.tabletblConfig_CA_SubscriberPlanDNISRates = ((ApplicationData.tblConfig_CA_SubscriberPlanDNISRatesDataTable)(this.Tables["tblConfig_CA_SubscriberPlanDNISRates"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_SubscriberPlanDNISRates != null)) {
                    this.tabletblConfig_CA_SubscriberPlanDNISRates.InitVars();
                }
            }
            this.tabletblConfig_CA_BillingPeriodOption = ((ApplicationData.tblConfig_CA_BillingPeriodOptionDataTable)(this.Tables["tblConfig_CA_BillingPeriodOption"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_BillingPeriodOption != null)) {
                    this.tabletblConfig_CA_BillingPeriodOption.InitVars();
                }
            }
            this.tabletblConfig_CA_CallType = ((ApplicationData.tblConfig_CA_CallTypeDataTable)(this.Tables["tblConfig_CA_CallType"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_CallType != null)) {
                    this.tabletblConfig_CA_CallType.InitVars();
                }
            }
            this.tabletblConfig_CA_CarrierPlan = ((ApplicationData.tblConfig_CA_CarrierPlanDataTable)(this.Tables["tblConfig_CA_CarrierPlan"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_CarrierPlan != null)) {
                    this.tabletblConfig_CA_CarrierPlan.InitVars();
                }
            }
            this.tabletblConfig_CA_CarrierPlanDNISRates = ((ApplicationData.tblConfig_CA_CarrierPlanDNISRatesDataTable)(this.Tables["tblConfig_CA_CarrierPlanDNISRates"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_CarrierPlanDNISRates != null)) {
                    this.tabletblConfig_CA_CarrierPlanDNISRates.InitVars();
                }
            }
            this.tabletblConfig_CA_DigitPatterns = ((ApplicationData.tblConfig_CA_DigitPatternsDataTable)(this.Tables["tblConfig_CA_DigitPatterns"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_DigitPatterns != null)) {
                    this.tabletblConfig_CA_DigitPatterns.InitVars();
                }
            }
            this.tabletblConfig_DNDReasonCode = ((ApplicationData.tblConfig_DNDReasonCodeDataTable)(this.Tables["tblConfig_DNDReasonCode"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_DNDReasonCode != null)) {
                    this.tabletblConfig_DNDReasonCode.InitVars();
                }
            }
            this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members = ((ApplicationData.tblConfig_CA_DigitPatterns_SubscriberRate_MembersDataTable)(this.Tables["tblConfig_CA_DigitPatterns_SubscriberRate_Members"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members != null)) {
                    this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.InitVars();
                }
            }
            this.tabletblConfig_CA_PhoneNumberGroup = ((ApplicationData.tblConfig_CA_PhoneNumberGroupDataTable)(this.Tables["tblConfig_CA_PhoneNumberGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_PhoneNumberGroup != null)) {
                    this.tabletblConfig_CA_PhoneNumberGroup.InitVars();
                }
            }
            this.tabletblConfig_CA_PhoneNumberGroupMembers = ((ApplicationData.tblConfig_CA_PhoneNumberGroupMembersDataTable)(this.Tables["tblConfig_CA_PhoneNumberGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_PhoneNumberGroupMembers != null)) {
                    this.tabletblConfig_CA_PhoneNumberGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_CA_Rate = ((ApplicationData.tblConfig_CA_RateDataTable)(this.Tables["tblConfig_CA_Rate"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_Rate != null)) {
                    this.tabletblConfig_CA_Rate.InitVars();
                }
            }
            this.tabletblConfig_CA_ChargeBand = ((ApplicationData.tblConfig_CA_ChargeBandDataTable)(this.Tables["tblConfig_CA_ChargeBand"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_ChargeBand != null)) {
                    this.tabletblConfig_CA_ChargeBand.InitVars();
                }
            }
            this.tabletblCCS_Recurrence = ((ApplicationData.tblCCS_RecurrenceDataTable)(this.Tables["tblCCS_Recurrence"]));
            if ((initTable == true)) {
                if ((this.tabletblCCS_Recurrence != null)) {
                    this.tabletblCCS_Recurrence.InitVars();
                }
            }
            this.tabletblConfig_CA_SubscriberGroup_Members = ((ApplicationData.tblConfig_CA_SubscriberGroup_MembersDataTable)(this.Tables["tblConfig_CA_SubscriberGroup_Members"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_SubscriberGroup_Members != null)) {
                    this.tabletblConfig_CA_SubscriberGroup_Members.InitVars();
                }
            }
            this.tabletblConfig_QueueAnnouncement = ((ApplicationData.tblConfig_QueueAnnouncementDataTable)(this.Tables["tblConfig_QueueAnnouncement"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_QueueAnnouncement != null)) {
                    this.tabletblConfig_QueueAnnouncement.InitVars();
                }
            }
            this.tabletblConfig_RecordedAnnouncement = ((ApplicationData.tblConfig_RecordedAnnouncementDataTable)(this.Tables["tblConfig_RecordedAnnouncement"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_RecordedAnnouncement != null)) {
                    this.tabletblConfig_RecordedAnnouncement.InitVars();
                }
            }
            this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement = ((ApplicationData.tblConfig_QueueAnnouncement_RecordedAnnouncementDataTable)(this.Tables["tblConfig_QueueAnnouncement_RecordedAnnouncement"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement != null)) {
                    this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.InitVars();
                }
            }
            this.tabletblEnterprise_ClusterName = ((ApplicationData.tblEnterprise_ClusterNameDataTable)(this.Tables["tblEnterprise_ClusterName"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterprise_ClusterName != null)) {
                    this.tabletblEnterprise_ClusterName.InitVars();
                }
            }
            this.tabletblEnterprise_Computer = ((ApplicationData.tblEnterprise_ComputerDataTable)(this.Tables["tblEnterprise_Computer"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterprise_Computer != null)) {
                    this.tabletblEnterprise_Computer.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Enterprise = ((ApplicationData.tblEnterpriseConfig_EnterpriseDataTable)(this.Tables["tblEnterpriseConfig_Enterprise"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Enterprise != null)) {
                    this.tabletblEnterpriseConfig_Enterprise.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node = ((ApplicationData.tblEnterpriseConfig_NodeDataTable)(this.Tables["tblEnterpriseConfig_Node"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node != null)) {
                    this.tabletblEnterpriseConfig_Node.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI = ((ApplicationData.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable)(this.Tables["tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_Attributes_Exchange = ((ApplicationData.tblEnterpriseConfig_Node_Attributes_ExchangeDataTable)(this.Tables["tblEnterpriseConfig_Node_Attributes_Exchange"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_Exchange != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_Exchange.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer = ((ApplicationData.tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerDataTable)(this.Tables["tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer != null)) {
                    this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer = ((ApplicationData.tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerDataTable)(this.Tables["tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer != null)) {
                    this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer = ((ApplicationData.tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerDataTable)(this.Tables["tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer != null)) {
                    this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer = ((ApplicationData.tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerDataTable)(this.Tables["tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer != null)) {
                    this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.InitVars();
                }
            }
            this.tabletblConfig_SmsProvider = ((ApplicationData.tblConfig_SmsProviderDataTable)(this.Tables["tblConfig_SmsProvider"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_SmsProvider != null)) {
                    this.tabletblConfig_SmsProvider.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_Attributes_SX200 = ((ApplicationData.tblEnterpriseConfig_Node_Attributes_SX200DataTable)(this.Tables["tblEnterpriseConfig_Node_Attributes_SX200"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_SX200 != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_SX200.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD = ((ApplicationData.tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable)(this.Tables["tblEnterpriseConfig_Node_Attributes_SX2000ACD"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI = ((ApplicationData.tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable)(this.Tables["tblEnterpriseConfig_Node_Attributes_SX2000MiTAI"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD = ((ApplicationData.tblEnterpriseConfig_Node_Attributes_SX2000UCDDataTable)(this.Tables["tblEnterpriseConfig_Node_Attributes_SX2000UCD"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_Attributes_SX200RT = ((ApplicationData.tblEnterpriseConfig_Node_Attributes_SX200RTDataTable)(this.Tables["tblEnterpriseConfig_Node_Attributes_SX200RT"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_SX200RT != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_Attributes_Callator5000 = ((ApplicationData.tblEnterpriseConfig_Node_Attributes_Callator5000DataTable)(this.Tables["tblEnterpriseConfig_Node_Attributes_Callator5000"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_Callator5000 != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Site = ((ApplicationData.tblEnterpriseConfig_SiteDataTable)(this.Tables["tblEnterpriseConfig_Site"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Site != null)) {
                    this.tabletblEnterpriseConfig_Site.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Site_Priority = ((ApplicationData.tblEnterpriseConfig_Site_PriorityDataTable)(this.Tables["tblEnterpriseConfig_Site_Priority"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Site_Priority != null)) {
                    this.tabletblEnterpriseConfig_Site_Priority.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Site_Speech = ((ApplicationData.tblEnterpriseConfig_Site_SpeechDataTable)(this.Tables["tblEnterpriseConfig_Site_Speech"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Site_Speech != null)) {
                    this.tabletblEnterpriseConfig_Site_Speech.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Site_TTSVoice = ((ApplicationData.tblEnterpriseConfig_Site_TTSVoiceDataTable)(this.Tables["tblEnterpriseConfig_Site_TTSVoice"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Site_TTSVoice != null)) {
                    this.tabletblEnterpriseConfig_Site_TTSVoice.InitVars();
                }
            }
            this.tabletblLookup_AuditCalls = ((ApplicationData.tblLookup_AuditCallsDataTable)(this.Tables["tblLookup_AuditCalls"]));
            if ((initTable == true)) {
                if ((this.tabletblLookup_AuditCalls != null)) {
                    this.tabletblLookup_AuditCalls.InitVars();
                }
            }
            this.tabletblLookup_Country = ((ApplicationData.tblLookup_CountryDataTable)(this.Tables["tblLookup_Country"]));
            if ((initTable == true)) {
                if ((this.tabletblLookup_Country != null)) {
                    this.tabletblLookup_Country.InitVars();
                }
            }
            this.tabletblLookup_NodeType = ((ApplicationData.tblLookup_NodeTypeDataTable)(this.Tables["tblLookup_NodeType"]));
            if ((initTable == true)) {
                if ((this.tabletblLookup_NodeType != null)) {
                    this.tabletblLookup_NodeType.InitVars();
                }
            }
            this.tabletblLookup_TimeInterval = ((ApplicationData.tblLookup_TimeIntervalDataTable)(this.Tables["tblLookup_TimeInterval"]));
            if ((initTable == true)) {
                if ((this.tabletblLookup_TimeInterval != null)) {
                    this.tabletblLookup_TimeInterval.InitVars();
                }
            }
            this.tabletblSmtpServers = ((ApplicationData.tblSmtpServersDataTable)(this.Tables["tblSmtpServers"]));
            if ((initTable == true)) {
                if ((this.tabletblSmtpServers != null)) {
                    this.tabletblSmtpServers.InitVars();
                }
            }
            this.tabletblConfig_AccountCodeGroup = ((ApplicationData.tblConfig_AccountCodeGroupDataTable)(this.Tables["tblConfig_AccountCodeGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_AccountCodeGroup != null)) {
                    this.tabletblConfig_AccountCodeGroup.InitVars();
                }
            }
            this.tabletblConfig_AccountCodeGroupMembers = ((ApplicationData.tblConfig_AccountCodeGroupMembersDataTable)(this.Tables["tblConfig_AccountCodeGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_AccountCodeGroupMembers != null)) {
                    this.tabletblConfig_AccountCodeGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_Contact = ((ApplicationData.tblConfig_ContactDataTable)(this.Tables["tblConfig_Contact"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Contact != null)) {
                    this.tabletblConfig_Contact.InitVars();
                }
            }
            this.tabletblConfig_ContactGroupMembers = ((ApplicationData.tblConfig_ContactGroupMembersDataTable)(this.Tables["tblConfig_ContactGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_ContactGroupMembers != null)) {
                    this.tabletblConfig_ContactGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_ContactGroup = ((ApplicationData.tblConfig_ContactGroupDataTable)(this.Tables["tblConfig_ContactGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_ContactGroup != null)) {
                    this.tabletblConfig_ContactGroup.InitVars();
                }
            }
            this.tabletblConfig_COS = ((ApplicationData.tblConfig_COSDataTable)(this.Tables["tblConfig_COS"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_COS != null)) {
                    this.tabletblConfig_COS.InitVars();
                }
            }
            this.tabletblConfig_COR = ((ApplicationData.tblConfig_CORDataTable)(this.Tables["tblConfig_COR"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_COR != null)) {
                    this.tabletblConfig_COR.InitVars();
                }
            }
            this.tabletblConfig_SystemOptions = ((ApplicationData.tblConfig_SystemOptionsDataTable)(this.Tables["tblConfig_SystemOptions"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_SystemOptions != null)) {
                    this.tabletblConfig_SystemOptions.InitVars();
                }
            }
            this.tabletblConfig_SMDROptions = ((ApplicationData.tblConfig_SMDROptionsDataTable)(this.Tables["tblConfig_SMDROptions"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_SMDROptions != null)) {
                    this.tabletblConfig_SMDROptions.InitVars();
                }
            }
            this.tabletblConfig_DeleteTracking = ((ApplicationData.tblConfig_DeleteTrackingDataTable)(this.Tables["tblConfig_DeleteTracking"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_DeleteTracking != null)) {
                    this.tabletblConfig_DeleteTracking.InitVars();
                }
            }
            this.tabletblCCS_Schedule = ((ApplicationData.tblCCS_ScheduleDataTable)(this.Tables["tblCCS_Schedule"]));
            if ((initTable == true)) {
                if ((this.tabletblCCS_Schedule != null)) {
                    this.tabletblCCS_Schedule.InitVars();
                }
            }
            this.tabletblCCS_EmployeeSchedulingProfile = ((ApplicationData.tblCCS_EmployeeSchedulingProfileDataTable)(this.Tables["tblCCS_EmployeeSchedulingProfile"]));
            if ((initTable == true)) {
                if ((this.tabletblCCS_EmployeeSchedulingProfile != null)) {
                    this.tabletblCCS_EmployeeSchedulingProfile.InitVars();
                }
            }
            this.tabletblCCS_EmployeePayroll = ((ApplicationData.tblCCS_EmployeePayrollDataTable)(this.Tables["tblCCS_EmployeePayroll"]));
            if ((initTable == true)) {
                if ((this.tabletblCCS_EmployeePayroll != null)) {
                    this.tabletblCCS_EmployeePayroll.InitVars();
                }
            }
            this.tabletblCCS_ScheduleEmployeeRelation = ((ApplicationData.tblCCS_ScheduleEmployeeRelationDataTable)(this.Tables["tblCCS_ScheduleEmployeeRelation"]));
            if ((initTable == true)) {
                if ((this.tabletblCCS_ScheduleEmployeeRelation != null)) {
                    this.tabletblCCS_ScheduleEmployeeRelation.InitVars();
                }
            }
            this.tabletblSecurity_Role = ((ApplicationData.tblSecurity_RoleDataTable)(this.Tables["tblSecurity_Role"]));
            if ((initTable == true)) {
                if ((this.tabletblSecurity_Role != null)) {
                    this.tabletblSecurity_Role.InitVars();
                }
            }
            this.tabletblConfig_QueueCondition_DecisionTree = ((ApplicationData.tblConfig_QueueCondition_DecisionTreeDataTable)(this.Tables["tblConfig_QueueCondition_DecisionTree"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_QueueCondition_DecisionTree != null)) {
                    this.tabletblConfig_QueueCondition_DecisionTree.InitVars();
                }
            }
            this.tabletblConfig_Attributes_User_Preferences = ((ApplicationData.tblConfig_Attributes_User_PreferencesDataTable)(this.Tables["tblConfig_Attributes_User_Preferences"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_User_Preferences != null)) {
                    this.tabletblConfig_Attributes_User_Preferences.InitVars();
                }
            }
            this.tabletblConfig_Country = ((ApplicationData.tblConfig_CountryDataTable)(this.Tables["tblConfig_Country"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Country != null)) {
                    this.tabletblConfig_Country.InitVars();
                }
            }
            this.tabletblConfig_CountryPrefix = ((ApplicationData.tblConfig_CountryPrefixDataTable)(this.Tables["tblConfig_CountryPrefix"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CountryPrefix != null)) {
                    this.tabletblConfig_CountryPrefix.InitVars();
                }
            }
            this.tabletblConfig_VWM_Callflow = ((ApplicationData.tblConfig_VWM_CallflowDataTable)(this.Tables["tblConfig_VWM_Callflow"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_VWM_Callflow != null)) {
                    this.tabletblConfig_VWM_Callflow.InitVars();
                }
            }
            this.tabletblConfig_VWM_PortGroups = ((ApplicationData.tblConfig_VWM_PortGroupsDataTable)(this.Tables["tblConfig_VWM_PortGroups"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_VWM_PortGroups != null)) {
                    this.tabletblConfig_VWM_PortGroups.InitVars();
                }
            }
            this.tabletblConfig_VWM_Subroutine = ((ApplicationData.tblConfig_VWM_SubroutineDataTable)(this.Tables["tblConfig_VWM_Subroutine"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_VWM_Subroutine != null)) {
                    this.tabletblConfig_VWM_Subroutine.InitVars();
                }
            }
            this.tabletblConfig_VWM_PromptMembers = ((ApplicationData.tblConfig_VWM_PromptMembersDataTable)(this.Tables["tblConfig_VWM_PromptMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_VWM_PromptMembers != null)) {
                    this.tabletblConfig_VWM_PromptMembers.InitVars();
                }
            }
            this.tabletblConfig_VWM_Prompts = ((ApplicationData.tblConfig_VWM_PromptsDataTable)(this.Tables["tblConfig_VWM_Prompts"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_VWM_Prompts != null)) {
                    this.tabletblConfig_VWM_Prompts.InitVars();
                }
            }
            this.tabletblConfig_VWM_Rules_RoutingRules = ((ApplicationData.tblConfig_VWM_Rules_RoutingRulesDataTable)(this.Tables["tblConfig_VWM_Rules_RoutingRules"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_VWM_Rules_RoutingRules != null)) {
                    this.tabletblConfig_VWM_Rules_RoutingRules.InitVars();
                }
            }
            this.tabletblConfig_VWM_Rules = ((ApplicationData.tblConfig_VWM_RulesDataTable)(this.Tables["tblConfig_VWM_Rules"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_VWM_Rules != null)) {
                    this.tabletblConfig_VWM_Rules.InitVars();
                }
            }
            this.tabletblConfig_VWM_Rules_Variables = ((ApplicationData.tblConfig_VWM_Rules_VariablesDataTable)(this.Tables["tblConfig_VWM_Rules_Variables"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_VWM_Rules_Variables != null)) {
                    this.tabletblConfig_VWM_Rules_Variables.InitVars();
                }
            }
            this.tabletblConfig_VWM_Variables = ((ApplicationData.tblConfig_VWM_VariablesDataTable)(this.Tables["tblConfig_VWM_Variables"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_VWM_Variables != null)) {
                    this.tabletblConfig_VWM_Variables.InitVars();
                }
            }
            this.tabletblConfig_PlayList = ((ApplicationData.tblConfig_PlayListDataTable)(this.Tables["tblConfig_PlayList"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_PlayList != null)) {
                    this.tabletblConfig_PlayList.InitVars();
                }
            }
            this.tabletblConfig_PlayListComputerMembers = ((ApplicationData.tblConfig_PlayListComputerMembersDataTable)(this.Tables["tblConfig_PlayListComputerMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_PlayListComputerMembers != null)) {
                    this.tabletblConfig_PlayListComputerMembers.InitVars();
                }
            }
            this.tabletblConfig_PlayListQueueMembers = ((ApplicationData.tblConfig_PlayListQueueMembersDataTable)(this.Tables["tblConfig_PlayListQueueMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_PlayListQueueMembers != null)) {
                    this.tabletblConfig_PlayListQueueMembers.InitVars();
                }
            }
            this.tabletblConfig_PlayListSongMembers = ((ApplicationData.tblConfig_PlayListSongMembersDataTable)(this.Tables["tblConfig_PlayListSongMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_PlayListSongMembers != null)) {
                    this.tabletblConfig_PlayListSongMembers.InitVars();
                }
            }
            this.tabletblConfig_Song = ((ApplicationData.tblConfig_SongDataTable)(this.Tables["tblConfig_Song"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Song != null)) {
                    this.tabletblConfig_Song.InitVars();
                }
            }
            this.tabletblConfig_HuntGroup = ((ApplicationData.tblConfig_HuntGroupDataTable)(this.Tables["tblConfig_HuntGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_HuntGroup != null)) {
                    this.tabletblConfig_HuntGroup.InitVars();
                }
            }
            this.tabletblConfig_HuntGroupMembers = ((ApplicationData.tblConfig_HuntGroupMembersDataTable)(this.Tables["tblConfig_HuntGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_HuntGroupMembers != null)) {
                    this.tabletblConfig_HuntGroupMembers.InitVars();
                }
            }
            this.tabletblCCS_Holiday = ((ApplicationData.tblCCS_HolidayDataTable)(this.Tables["tblCCS_Holiday"]));
            if ((initTable == true)) {
                if ((this.tabletblCCS_Holiday != null)) {
                    this.tabletblCCS_Holiday.InitVars();
                }
            }
            this.tabletblConfig_VWM_CallbackGlobalProperties = ((ApplicationData.tblConfig_VWM_CallbackGlobalPropertiesDataTable)(this.Tables["tblConfig_VWM_CallbackGlobalProperties"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_VWM_CallbackGlobalProperties != null)) {
                    this.tabletblConfig_VWM_CallbackGlobalProperties.InitVars();
                }
            }
            this.tabletblConfig_VWM_DBConnection = ((ApplicationData.tblConfig_VWM_DBConnectionDataTable)(this.Tables["tblConfig_VWM_DBConnection"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_VWM_DBConnection != null)) {
                    this.tabletblConfig_VWM_DBConnection.InitVars();
                }
            }
            this.tableApplicationConfigurationSettings = ((ApplicationData.ApplicationConfigurationSettingsDataTable)(this.Tables["ApplicationConfigurationSettings"]));
            if ((initTable == true)) {
                if ((this.tableApplicationConfigurationSettings != null)) {
                    this.tableApplicationConfigurationSettings.InitVars();
                }
            }
            this.tabletblConfig_VWM_ConditionBranches = ((ApplicationData.tblConfig_VWM_ConditionBranchesDataTable)(this.Tables["tblConfig_VWM_ConditionBranches"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_VWM_ConditionBranches != null)) {
                    this.tabletblConfig_VWM_ConditionBranches.InitVars();
                }
            }
            this.tabletblConfig_VWM_CallflowSubroutineMembers = ((ApplicationData.tblConfig_VWM_CallflowSubroutineMembersDataTable)(this.Tables["tblConfig_VWM_CallflowSubroutineMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_VWM_CallflowSubroutineMembers != null)) {
                    this.tabletblConfig_VWM_CallflowSubroutineMembers.InitVars();
                }
            }
            this.tabletblConfig_WorkLoad = ((ApplicationData.tblConfig_WorkLoadDataTable)(this.Tables["tblConfig_WorkLoad"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_WorkLoad != null)) {
                    this.tabletblConfig_WorkLoad.InitVars();
                }
            }
            this.tabletblConfig_WorkLoadMediaType = ((ApplicationData.tblConfig_WorkLoadMediaTypeDataTable)(this.Tables["tblConfig_WorkLoadMediaType"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_WorkLoadMediaType != null)) {
                    this.tabletblConfig_WorkLoadMediaType.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_NodeMembers = ((ApplicationData.tblEnterpriseConfig_NodeMembersDataTable)(this.Tables["tblEnterpriseConfig_NodeMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_NodeMembers != null)) {
                    this.tabletblEnterpriseConfig_NodeMembers.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Endpoint = ((ApplicationData.tblEnterpriseConfig_EndpointDataTable)(this.Tables["tblEnterpriseConfig_Endpoint"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Endpoint != null)) {
                    this.tabletblEnterpriseConfig_Endpoint.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_SIPEndpoint = ((ApplicationData.tblEnterpriseConfig_SIPEndpointDataTable)(this.Tables["tblEnterpriseConfig_SIPEndpoint"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_SIPEndpoint != null)) {
                    this.tabletblEnterpriseConfig_SIPEndpoint.InitVars();
                }
            }
            this.tabletblConfig_AgentPreannounce = ((ApplicationData.tblConfig_AgentPreannounceDataTable)(this.Tables["tblConfig_AgentPreannounce"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_AgentPreannounce != null)) {
                    this.tabletblConfig_AgentPreannounce.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_Attributes_SIP = ((ApplicationData.tblEnterpriseConfig_Node_Attributes_SIPDataTable)(this.Tables["tblEnterpriseConfig_Node_Attributes_SIP"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_SIP != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_SIP.InitVars();
                }
            }
            this.tabletblEnterprise_Gateway = ((ApplicationData.tblEnterprise_GatewayDataTable)(this.Tables["tblEnterprise_Gateway"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterprise_Gateway != null)) {
                    this.tabletblEnterprise_Gateway.InitVars();
                }
            }
            this.tabletblConfig_WarningReason = ((ApplicationData.tblConfig_WarningReasonDataTable)(this.Tables["tblConfig_WarningReason"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_WarningReason != null)) {
                    this.tabletblConfig_WarningReason.InitVars();
                }
            }
            this.tabletblConfig_ScoringStopTerm = ((ApplicationData.tblConfig_ScoringStopTermDataTable)(this.Tables["tblConfig_ScoringStopTerm"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_ScoringStopTerm != null)) {
                    this.tabletblConfig_ScoringStopTerm.InitVars();
                }
            }
            this.tabletblConfig_AlarmConfig = ((ApplicationData.tblConfig_AlarmConfigDataTable)(this.Tables["tblConfig_AlarmConfig"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_AlarmConfig != null)) {
                    this.tabletblConfig_AlarmConfig.InitVars();
                }
            }
            this.tabletblConfig_AlarmConfigItems = ((ApplicationData.tblConfig_AlarmConfigItemsDataTable)(this.Tables["tblConfig_AlarmConfigItems"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_AlarmConfigItems != null)) {
                    this.tabletblConfig_AlarmConfigItems.InitVars();
                }
            }
            this.tabletblConfig_AlarmSharing = ((ApplicationData.tblConfig_AlarmSharingDataTable)(this.Tables["tblConfig_AlarmSharing"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_AlarmSharing != null)) {
                    this.tabletblConfig_AlarmSharing.InitVars();
                }
            }
            this.tabletblConfig_AlarmStatus = ((ApplicationData.tblConfig_AlarmStatusDataTable)(this.Tables["tblConfig_AlarmStatus"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_AlarmStatus != null)) {
                    this.tabletblConfig_AlarmStatus.InitVars();
                }
            }
            this.tabletblLookup_AlarmFieldsByDeviceType = ((ApplicationData.tblLookup_AlarmFieldsByDeviceTypeDataTable)(this.Tables["tblLookup_AlarmFieldsByDeviceType"]));
            if ((initTable == true)) {
                if ((this.tabletblLookup_AlarmFieldsByDeviceType != null)) {
                    this.tabletblLookup_AlarmFieldsByDeviceType.InitVars();
                }
            }
            this.tableExtensionState = ((ApplicationData.ExtensionStateDataTable)(this.Tables["ExtensionState"]));
            if ((initTable == true)) {
                if ((this.tableExtensionState != null)) {
                    this.tableExtensionState.InitVars();
                }
            }
            this.tabletblConfig_AlarmGroup = ((ApplicationData.tblConfig_AlarmGroupDataTable)(this.Tables["tblConfig_AlarmGroup"]));
            this.tabletblAlarmInfo = ((ApplicationData.tblAlarmInfoDataTable)(this.Tables["tblAlarmInfo"]));
            this.tableAgentState = ((ApplicationData.AgentStateDataTable)(this.Tables["AgentState"]));
            if ((initTable == true)) {
                if ((this.tableAgentState != null)) {
                    this.tableAgentState.InitVars();
                }
            }
            this.tableAgentShift = ((ApplicationData.AgentShiftDataTable)(this.Tables["AgentShift"]));
            if ((initTable == true)) {
                if ((this.tableAgentShift != null)) {
                    this.tableAgentShift.InitVars();
                }
            }
            this.tableEmployeeState = ((ApplicationData.EmployeeStateDataTable)(this.Tables["EmployeeState"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeState != null)) {
                    this.tableEmployeeState.InitVars();
                }
            }
            this.tableEmployeeAdherence = ((ApplicationData.EmployeeAdherenceDataTable)(this.Tables["EmployeeAdherence"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeAdherence != null)) {
                    this.tableEmployeeAdherence.InitVars();
                }
            }
            this.tableShiftAdherence = ((ApplicationData.ShiftAdherenceDataTable)(this.Tables["ShiftAdherence"]));
            if ((initTable == true)) {
                if ((this.tableShiftAdherence != null)) {
                    this.tableShiftAdherence.InitVars();
                }
            }
            this.tableShiftOutOfAdherenceEvent = ((ApplicationData.ShiftOutOfAdherenceEventDataTable)(this.Tables["ShiftOutOfAdherenceEvent"]));
            if ((initTable == true)) {
                if ((this.tableShiftOutOfAdherenceEvent != null)) {
                    this.tableShiftOutOfAdherenceEvent.InitVars();
                }
            }
            this.tableEmbeddedAdherence = ((ApplicationData.EmbeddedAdherenceDataTable)(this.Tables["EmbeddedAdherence"]));
            if ((initTable == true)) {
                if ((this.tableEmbeddedAdherence != null)) {
                    this.tableEmbeddedAdherence.InitVars();
                }
            }
            this.tableEmbeddedOutOfAdherenceEvent = ((ApplicationData.EmbeddedOutOfAdherenceEventDataTable)(this.Tables["EmbeddedOutOfAdherenceEvent"]));
            if ((initTable == true)) {
                if ((this.tableEmbeddedOutOfAdherenceEvent != null)) {
                    this.tableEmbeddedOutOfAdherenceEvent.InitVars();
                }
            }
            this.tableQueueNow = ((ApplicationData.QueueNowDataTable)(this.Tables["QueueNow"]));
            if ((initTable == true)) {
                if ((this.tableQueueNow != null)) {
                    this.tableQueueNow.InitVars();
                }
            }
            this.tableQueueGroupNow = ((ApplicationData.QueueGroupNowDataTable)(this.Tables["QueueGroupNow"]));
            if ((initTable == true)) {
                if ((this.tableQueueGroupNow != null)) {
                    this.tableQueueGroupNow.InitVars();
                }
            }
            this.tableQueueByPeriod = ((ApplicationData.QueueByPeriodDataTable)(this.Tables["QueueByPeriod"]));
            if ((initTable == true)) {
                if ((this.tableQueueByPeriod != null)) {
                    this.tableQueueByPeriod.InitVars();
                }
            }
            this.tableQueueTotal = ((ApplicationData.QueueTotalDataTable)(this.Tables["QueueTotal"]));
            if ((initTable == true)) {
                if ((this.tableQueueTotal != null)) {
                    this.tableQueueTotal.InitVars();
                }
            }
            this.tableQueueAgentShift = ((ApplicationData.QueueAgentShiftDataTable)(this.Tables["QueueAgentShift"]));
            if ((initTable == true)) {
                if ((this.tableQueueAgentShift != null)) {
                    this.tableQueueAgentShift.InitVars();
                }
            }
            this.tableQueueAgentGroupShift = ((ApplicationData.QueueAgentGroupShiftDataTable)(this.Tables["QueueAgentGroupShift"]));
            if ((initTable == true)) {
                if ((this.tableQueueAgentGroupShift != null)) {
                    this.tableQueueAgentGroupShift.InitVars();
                }
            }
            this.tableErrorMonitor = ((ApplicationData.ErrorMonitorDataTable)(this.Tables["ErrorMonitor"]));
            if ((initTable == true)) {
                if ((this.tableErrorMonitor != null)) {
                    this.tableErrorMonitor.InitVars();
                }
            }
            this.tableQueueGroupByPeriod = ((ApplicationData.QueueGroupByPeriodDataTable)(this.Tables["QueueGroupByPeriod"]));
            if ((initTable == true)) {
                if ((this.tableQueueGroupByPeriod != null)) {
                    this.tableQueueGroupByPeriod.InitVars();
                }
            }
            this.tableMediaServerState = ((ApplicationData.MediaServerStateDataTable)(this.Tables["MediaServerState"]));
            if ((initTable == true)) {
                if ((this.tableMediaServerState != null)) {
                    this.tableMediaServerState.InitVars();
                }
            }
            this.tableVisualQueue = ((ApplicationData.VisualQueueDataTable)(this.Tables["VisualQueue"]));
            if ((initTable == true)) {
                if ((this.tableVisualQueue != null)) {
                    this.tableVisualQueue.InitVars();
                }
            }
            this.tableAcdConversation = ((ApplicationData.AcdConversationDataTable)(this.Tables["AcdConversation"]));
            if ((initTable == true)) {
                if ((this.tableAcdConversation != null)) {
                    this.tableAcdConversation.InitVars();
                }
            }
            this.tableAgentGroupNow = ((ApplicationData.AgentGroupNowDataTable)(this.Tables["AgentGroupNow"]));
            if ((initTable == true)) {
                if ((this.tableAgentGroupNow != null)) {
                    this.tableAgentGroupNow.InitVars();
                }
            }
            this.tableExtensionNow = ((ApplicationData.ExtensionNowDataTable)(this.Tables["ExtensionNow"]));
            if ((initTable == true)) {
                if ((this.tableExtensionNow != null)) {
                    this.tableExtensionNow.InitVars();
                }
            }
            this.tableEndpointConversation = ((ApplicationData.EndpointConversationDataTable)(this.Tables["EndpointConversation"]));
            if ((initTable == true)) {
                if ((this.tableEndpointConversation != null)) {
                    this.tableEndpointConversation.InitVars();
                }
            }
            this.relationtblConfig_Employee_tblConfig_AccountCode_fk_constraint = this.Relations["tblConfig_Employee_tblConfig_AccountCode_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_AccountCode_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_AccountCode_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint"];
            this.relationtblConfig_Employee_tblConfig_Agent_fk_constraint = this.Relations["tblConfig_Employee_tblConfig_Agent_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint"];
            this.relationtblConfig_COS_tblConfig_Agent_fk_constraint = this.Relations["tblConfig_COS_tblConfig_Agent_fk_constraint"];
            this.relationtblConfig_COR_tblConfig_Agent_fk_constraint = this.Relations["tblConfig_COR_tblConfig_Agent_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint"];
            this.relationtblConfig_Agent_tblConfig_Agent_fk_constraint = this.Relations["tblConfig_Agent_tblConfig_Agent_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_AgentGroup_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_AgentGroup_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint"];
            this.relationtblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint = this.Relations["tblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint"];
            this.relationtblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint = this.Relations["tblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_ANI_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_ANI_fk_constraint"];
            this.relationtblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint = this.Relations["tblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint"];
            this.relationtblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue1_fk_constraint = this.Relations["tblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue1_fk_constraint"];
            this.relationtblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue_fk_constraint = this.Relations["tblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_Attributes_Chat_Queue_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_Attributes_Chat_Queue_fk_constraint"];
            this.relationtblConfig_AgentGroup_tblConfig_Attributes_Exchange_AgentGroup_fk_constraint = this.Relations["tblConfig_AgentGroup_tblConfig_Attributes_Exchange_AgentGroup_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_Attributes_Exchange_Queue_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_Attributes_Exchange_Queue_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_Attributes_OpenMedia_Queue_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_Attributes_OpenMedia_Queue_fk_constraint"];
            this.relationtblConfig_AgentGroup_tblConfig_Attributes_SMS_AgentGroup_fk_constraint = this.Relations["tblConfig_AgentGroup_tblConfig_Attributes_SMS_AgentGroup_fk_constraint"];
            this.relationtblConfig_Exchange_Response_tblConfig_Attributes_SMS_Queue1_fk_constraint = this.Relations["tblConfig_Exchange_Response_tblConfig_Attributes_SMS_Queue1_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_Attributes_SMS_Queue_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_Attributes_SMS_Queue_fk_constraint"];
            this.relationtblConfig_Exchange_Response_tblConfig_Attributes_SMS_Queue_fk_constraint = this.Relations["tblConfig_Exchange_Response_tblConfig_Attributes_SMS_Queue_fk_constraint"];
            this.relationtblConfig_Schedule_tblConfig_Attributes_Mitai_Queue1_fk_constraint = this.Relations["tblConfig_Schedule_tblConfig_Attributes_Mitai_Queue1_fk_constraint"];
            this.relationtblConfig_QueueControlPlan_tblConfig_Attributes_Mitai_Queue_fk_constraint = this.Relations["tblConfig_QueueControlPlan_tblConfig_Attributes_Mitai_Queue_fk_constraint"];
            this.relationtblConfig_Schedule_tblConfig_Attributes_Mitai_Queue_fk_constraint = this.Relations["tblConfig_Schedule_tblConfig_Attributes_Mitai_Queue_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint"];
            this.relationtblSecurity_Role_tblConfig_Attributes_User_Employee_fk_constraint = this.Relations["tblSecurity_Role_tblConfig_Attributes_User_Employee_fk_constraint"];
            this.relationtblConfig_Employee_tblConfig_Attributes_User_Employee_fk_constraint = this.Relations["tblConfig_Employee_tblConfig_Attributes_User_Employee_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_DNISGroup_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_DNISGroup_fk_constraint"];
            this.relationtblConfig_DNISGroup_tblConfig_DNISGroupMembers_fk_constraint = this.Relations["tblConfig_DNISGroup_tblConfig_DNISGroupMembers_fk_constraint"];
            this.relationtblConfig_DNIS_tblConfig_DNISGroupMembers_fk_constraint = this.Relations["tblConfig_DNIS_tblConfig_DNISGroupMembers_fk_constraint"];
            this.relationtblConfig_WorkLoad_tblConfig_Employee_fk_constraint = this.Relations["tblConfig_WorkLoad_tblConfig_Employee_fk_constraint"];
            this.relationtblConfig_Employee_tblConfig_Employee_fk_constraint = this.Relations["tblConfig_Employee_tblConfig_Employee_fk_constraint"];
            this.relationtblConfig_Extension_tblConfig_EmployeeExtensionMembers_fk_constraint = this.Relations["tblConfig_Extension_tblConfig_EmployeeExtensionMembers_fk_constraint"];
            this.relationtblConfig_Employee_tblConfig_EmployeeExtensionMembers_fk_constraint = this.Relations["tblConfig_Employee_tblConfig_EmployeeExtensionMembers_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_EmployeeGroup_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_EmployeeGroup_fk_constraint"];
            this.relationtblConfig_EmployeeGroup_tblConfig_EmployeeGroupMembers_fk_constraint = this.Relations["tblConfig_EmployeeGroup_tblConfig_EmployeeGroupMembers_fk_constraint"];
            this.relationtblConfig_Employee_tblConfig_EmployeeGroupMembers_fk_constraint = this.Relations["tblConfig_Employee_tblConfig_EmployeeGroupMembers_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint"];
            this.relationtblConfig_VWM_Callflow_tblConfig_Extension_fk_constraint = this.Relations["tblConfig_VWM_Callflow_tblConfig_Extension_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_Extension_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_Extension_fk_constraint"];
            this.relationtblEnterprise_Computer_tblConfig_Extension_fk_constraint = this.Relations["tblEnterprise_Computer_tblConfig_Extension_fk_constraint"];
            this.relationtblConfig_COS_tblConfig_Extension_fk_constraint = this.Relations["tblConfig_COS_tblConfig_Extension_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_ExtensionGroup_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_ExtensionGroup_fk_constraint"];
            this.relationtblConfig_ExtensionGroup_tblConfig_ExtensionGroupMembers_fk_constraint = this.Relations["tblConfig_ExtensionGroup_tblConfig_ExtensionGroupMembers_fk_constraint"];
            this.relationtblConfig_Extension_tblConfig_ExtensionGroupMembers_fk_constraint = this.Relations["tblConfig_Extension_tblConfig_ExtensionGroupMembers_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_IQueueAction_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_IQueueAction_fk_constraint"];
            this.relationtblConfig_IQueueActionGroup_tblConfig_IQueueActionGroupMembers_fk_constraint = this.Relations["tblConfig_IQueueActionGroup_tblConfig_IQueueActionGroupMembers_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_IQueueExitReason_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_IQueueExitReason_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_IQueueVoiceCallbackQueue_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_IQueueVoiceCallbackQueue_fk_constraint"];
            this.relationtblConfig_IQueueWebCallbackQueue_tblConfig_IQueueVoiceCallbackQueueGroupMembers_fk_constraint = this.Relations["tblConfig_IQueueWebCallbackQueue_tblConfig_IQueueVoiceCallbackQueueGroupMembers_fk_constraint"];
            this.relationtblConfig_IQueueVoiceCallbackQueueGroup_tblConfig_IQueueVoiceCallbackQueueGroupMembers_fk_constraint = this.Relations["tblConfig_IQueueVoiceCallbackQueueGroup_tblConfig_IQueueVoiceCallbackQueueGroupMembers_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_IQueueWebCallbackQueue_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_IQueueWebCallbackQueue_fk_constraint"];
            this.relationtblConfig_IQueueWebCallbackQueueGroup_tblConfig_IQueueWebCallbackQueueGroupMembers_fk_constraint = this.Relations["tblConfig_IQueueWebCallbackQueueGroup_tblConfig_IQueueWebCallbackQueueGroupMembers_fk_constraint"];
            this.relationtblConfig_IQueueVoiceCallbackQueue_tblConfig_IQueueWebCallbackQueueGroupMembers_fk_constraint = this.Relations["tblConfig_IQueueVoiceCallbackQueue_tblConfig_IQueueWebCallbackQueueGroupMembers_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_MakeBusyReasonCode_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_MakeBusyReasonCode_fk_constraint"];
            this.relationtblConfig_VWM_Callflow_tblConfig_Queue1_fk_constraint = this.Relations["tblConfig_VWM_Callflow_tblConfig_Queue1_fk_constraint"];
            this.relationtblConfig_PlayList_tblConfig_Queue_fk_constraint = this.Relations["tblConfig_PlayList_tblConfig_Queue_fk_constraint"];
            this.relationtblConfig_VWM_Subroutine_tblConfig_Queue_fk_constraint = this.Relations["tblConfig_VWM_Subroutine_tblConfig_Queue_fk_constraint"];
            this.relationtblConfig_VWM_Callflow_tblConfig_Queue_fk_constraint = this.Relations["tblConfig_VWM_Callflow_tblConfig_Queue_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint"];
            this.relationtblConfig_Schedule_tblConfig_Queue_fk_constraint = this.Relations["tblConfig_Schedule_tblConfig_Queue_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_Queue_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_Queue_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_RingGroupProperties_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_RingGroupProperties_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint"];
            this.relationtblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint = this.Relations["tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint"];
            this.relationtblConfig_Extension_tblConfig_QueueAgentGroupMembers_fk_constraint = this.Relations["tblConfig_Extension_tblConfig_QueueAgentGroupMembers_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_QueueControlPlan_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_QueueControlPlan_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint"];
            this.relationtblConfig_QueueControlPlan_tblConfig_QueueControlPlan_DecisionTree_fk_constraint = this.Relations["tblConfig_QueueControlPlan_tblConfig_QueueControlPlan_DecisionTree_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_QueueGroup_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_QueueGroup_fk_constraint"];
            this.relationtblConfig_QueueGroup_tblConfig_QueueGroupMembers_fk_constraint = this.Relations["tblConfig_QueueGroup_tblConfig_QueueGroupMembers_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_QueueGroupMembers_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_QueueGroupMembers_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_QueueSpectrums_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_QueueSpectrums_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_Schedule_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_Schedule_fk_constraint"];
            this.relationtblConfig_Schedule_ExclusionDaysList_tblConfig_Schedule_fk_constraint = this.Relations["tblConfig_Schedule_ExclusionDaysList_tblConfig_Schedule_fk_constraint"];
            this.relationtblConfig_Schedule_ExclusionDaysList_tblConfig_Schedule_ExclusionDays_fk_constraint = this.Relations["tblConfig_Schedule_ExclusionDaysList_tblConfig_Schedule_ExclusionDays_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_Team_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_Team_fk_constraint"];
            this.relationtblConfig_Team_tblConfig_TeamAgentGroupMembers_fk_constraint = this.Relations["tblConfig_Team_tblConfig_TeamAgentGroupMembers_fk_constraint"];
            this.relationtblConfig_AgentGroup_tblConfig_TeamAgentGroupMembers_fk_constraint = this.Relations["tblConfig_AgentGroup_tblConfig_TeamAgentGroupMembers_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_Trunk_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_Trunk_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_Trunk_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_Trunk_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_TrunkGroup_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_TrunkGroup_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_TrunkGroup_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_TrunkGroup_fk_constraint"];
            this.relationtblConfig_CA_CarrierPlan_tblConfig_TrunkGroup_fk_constraint = this.Relations["tblConfig_CA_CarrierPlan_tblConfig_TrunkGroup_fk_constraint"];
            this.relationtblConfig_TrunkGroup_tblConfig_TrunkGroupMembers_fk_constraint = this.Relations["tblConfig_TrunkGroup_tblConfig_TrunkGroupMembers_fk_constraint"];
            this.relationtblConfig_Trunk_tblConfig_TrunkGroupMembers_fk_constraint = this.Relations["tblConfig_Trunk_tblConfig_TrunkGroupMembers_fk_constraint"];
            this.relationtblConfig_CA_SubscriberPlan_tblConfig_CA_Subscriber_fk_constraint = this.Relations["tblConfig_CA_SubscriberPlan_tblConfig_CA_Subscriber_fk_constraint"];
            this.relationtblConfig_CA_Subscriber_tblConfig_CA_SubscriberAccountCodeMembers_fk_constraint = this.Relations["tblConfig_CA_Subscriber_tblConfig_CA_SubscriberAccountCodeMembers_fk_constraint"];
            this.relationtblConfig_AccountCode_tblConfig_CA_SubscriberAccountCodeMembers_fk_constraint = this.Relations["tblConfig_AccountCode_tblConfig_CA_SubscriberAccountCodeMembers_fk_constraint"];
            this.relationtblConfig_CA_Subscriber_tblConfig_CA_SubscriberExtensionMembers_fk_constraint = this.Relations["tblConfig_CA_Subscriber_tblConfig_CA_SubscriberExtensionMembers_fk_constraint"];
            this.relationtblConfig_Extension_tblConfig_CA_SubscriberExtensionMembers_fk_constraint = this.Relations["tblConfig_Extension_tblConfig_CA_SubscriberExtensionMembers_fk_constraint"];
            this.relationtblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan2_fk_constraint = this.Relations["tblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan2_fk_constraint"];
            this.relationtblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan1_fk_constraint = this.Relations["tblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan1_fk_constraint"];
            this.relationtblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan_fk_constraint = this.Relations["tblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan_fk_constraint"];
            this.relationtblConfig_CA_SubscriberPlan_tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members_fk_constraint = this.Relations["tblConfig_CA_SubscriberPlan_tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members_fk_constraint"];
            this.relationtblConfig_CA_BillingPeriodOption_tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members_fk_constraint = this.Relations["tblConfig_CA_BillingPeriodOption_tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members_fk_constraint"];
            this.relationtblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan2_fk_constraint = this.Relations["tblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan2_fk_constraint"];
            this.relationtblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan1_fk_constraint = this.Relations["tblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan1_fk_constraint"];
            this.relationtblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan_fk_constraint = this.Relations["tblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan_fk_constraint"];
            this.relationtblConfig_CA_Rate_tblConfig_CA_DigitPatterns_fk_constraint = this.Relations["tblConfig_CA_Rate_tblConfig_CA_DigitPatterns_fk_constraint"];
            this.relationtblConfig_CA_CallType_tblConfig_CA_DigitPatterns_fk_constraint = this.Relations["tblConfig_CA_CallType_tblConfig_CA_DigitPatterns_fk_constraint"];
            this.relationtblConfig_CA_DigitPatterns_tblConfig_CA_DigitPatterns_fk_constraint = this.Relations["tblConfig_CA_DigitPatterns_tblConfig_CA_DigitPatterns_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_DNDReasonCode_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_DNDReasonCode_fk_constraint"];
            this.relationtblConfig_CA_Rate_tblConfig_CA_DigitPatterns_SubscriberRate_Members_fk_constraint = this.Relations["tblConfig_CA_Rate_tblConfig_CA_DigitPatterns_SubscriberRate_Members_fk_constraint"];
            this.relationtblConfig_CA_SubscriberPlan_tblConfig_CA_DigitPatterns_SubscriberRate_Members_fk_constraint = this.Relations["tblConfig_CA_SubscriberPlan_tblConfig_CA_DigitPatterns_SubscriberRate_Members_fk_constraint"];
            this.relationtblConfig_CA_Rate_tblConfig_CA_ChargeBand_fk_constraint = this.Relations["tblConfig_CA_Rate_tblConfig_CA_ChargeBand_fk_constraint"];
            this.relationtblCCS_Recurrence_tblConfig_CA_ChargeBand_fk_constraint = this.Relations["tblCCS_Recurrence_tblConfig_CA_ChargeBand_fk_constraint"];
            this.relationtblConfig_CA_Subscriber_tblConfig_CA_SubscriberGroup_Members_fk_constraint = this.Relations["tblConfig_CA_Subscriber_tblConfig_CA_SubscriberGroup_Members_fk_constraint"];
            this.relationtblConfig_CA_SubscriberGroup_tblConfig_CA_SubscriberGroup_Members_fk_constraint = this.Relations["tblConfig_CA_SubscriberGroup_tblConfig_CA_SubscriberGroup_Members_fk_constraint"];
            this.relationtblConfig_RecordedAnnouncement_tblConfig_QueueAnnouncement_RecordedAnnouncement_fk_constraint = this.Relations["tblConfig_RecordedAnnouncement_tblConfig_QueueAnnouncement_RecordedAnnouncement_fk_constraint"];
            this.relationtblConfig_QueueAnnouncement_tblConfig_QueueAnnouncement_RecordedAnnouncement_fk_constraint = this.Relations["tblConfig_QueueAnnouncement_tblConfig_QueueAnnouncement_RecordedAnnouncement_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Enterprise_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Enterprise_fk_constraint"];
            this.relationtblSecurity_Role_tblEnterpriseConfig_Enterprise_fk_constraint = this.Relations["tblSecurity_Role_tblEnterpriseConfig_Enterprise_fk_constraint"];
            this.relationtblConfig_Schedule_tblEnterpriseConfig_Enterprise_fk_constraint = this.Relations["tblConfig_Schedule_tblEnterpriseConfig_Enterprise_fk_constraint"];
            this.relationtblConfig_Schedule_tblEnterpriseConfig_Node_fk_constraint = this.Relations["tblConfig_Schedule_tblEnterpriseConfig_Node_fk_constraint"];
            this.relationtblConfig_PlayList_tblEnterpriseConfig_Node_fk_constraint = this.Relations["tblConfig_PlayList_tblEnterpriseConfig_Node_fk_constraint"];
            this.relationtblLookup_NodeType_tblEnterpriseConfig_Node_fk_constraint = this.Relations["tblLookup_NodeType_tblEnterpriseConfig_Node_fk_constraint"];
            this.relationtblLookup_AuditCalls_tblEnterpriseConfig_Node2_fk_constraint = this.Relations["tblLookup_AuditCalls_tblEnterpriseConfig_Node2_fk_constraint"];
            this.relationtblLookup_AuditCalls_tblEnterpriseConfig_Node1_fk_constraint = this.Relations["tblLookup_AuditCalls_tblEnterpriseConfig_Node1_fk_constraint"];
            this.relationtblLookup_AuditCalls_tblEnterpriseConfig_Node_fk_constraint = this.Relations["tblLookup_AuditCalls_tblEnterpriseConfig_Node_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint"];
            this.relationtblEnterprise_ClusterName_tblEnterpriseConfig_Node_fk_constraint = this.Relations["tblEnterprise_ClusterName_tblEnterpriseConfig_Node_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_fk_constraint"];
            this.relationtblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint = this.Relations["tblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint"];
            this.relationtblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint = this.Relations["tblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Callator5000_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Callator5000_fk_constraint"];
            this.relationtblEnterprise_Computer_tblEnterpriseConfig_Site_fk_constraint = this.Relations["tblEnterprise_Computer_tblEnterpriseConfig_Site_fk_constraint"];
            this.relationtblConfig_VWM_CallbackGlobalProperties_tblEnterpriseConfig_Site_fk_constraint = this.Relations["tblConfig_VWM_CallbackGlobalProperties_tblEnterpriseConfig_Site_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint"];
            this.relationtblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint = this.Relations["tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Speech_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Speech_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Site_TTSVoice_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_TTSVoice_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_AccountCodeGroup_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_AccountCodeGroup_fk_constraint"];
            this.relationtblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers_fk_constraint = this.Relations["tblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers_fk_constraint"];
            this.relationtblConfig_AccountCode_tblConfig_AccountCodeGroupMembers_fk_constraint = this.Relations["tblConfig_AccountCode_tblConfig_AccountCodeGroupMembers_fk_constraint"];
            this.relationtblConfig_Attributes_User_Employee_tblConfig_Contact_fk_constraint = this.Relations["tblConfig_Attributes_User_Employee_tblConfig_Contact_fk_constraint"];
            this.relationtblConfig_ContactGroup_tblConfig_ContactGroupMembers_fk_constraint = this.Relations["tblConfig_ContactGroup_tblConfig_ContactGroupMembers_fk_constraint"];
            this.relationtblConfig_Contact_tblConfig_ContactGroupMembers_fk_constraint = this.Relations["tblConfig_Contact_tblConfig_ContactGroupMembers_fk_constraint"];
            this.relationtblConfig_Employee_tblConfig_ContactGroupMembers_fk_constraint = this.Relations["tblConfig_Employee_tblConfig_ContactGroupMembers_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_ContactGroup_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_ContactGroup_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_COS_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_COS_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_COR_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_COR_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_SystemOptions_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_SystemOptions_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_SMDROptions_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_SMDROptions_fk_constraint"];
            this.relationtblConfig_QueueGroup_tblCCS_Schedule_fk_constraint = this.Relations["tblConfig_QueueGroup_tblCCS_Schedule_fk_constraint"];
            this.relationtblConfig_Employee_tblCCS_EmployeeSchedulingProfile_fk_constraint = this.Relations["tblConfig_Employee_tblCCS_EmployeeSchedulingProfile_fk_constraint"];
            this.relationtblConfig_Employee_tblCCS_EmployeePayroll_fk_constraint = this.Relations["tblConfig_Employee_tblCCS_EmployeePayroll_fk_constraint"];
            this.relationtblConfig_Employee_tblCCS_ScheduleEmployeeRelation_fk_constraint = this.Relations["tblConfig_Employee_tblCCS_ScheduleEmployeeRelation_fk_constraint"];
            this.relationtblCCS_Schedule_tblCCS_ScheduleEmployeeRelation_fk_constraint = this.Relations["tblCCS_Schedule_tblCCS_ScheduleEmployeeRelation_fk_constraint"];
            this.relationtblConfig_Attributes_User_Employee_tblConfig_Attributes_User_Preferences_fk_constraint = this.Relations["tblConfig_Attributes_User_Employee_tblConfig_Attributes_User_Preferences_fk_constraint"];
            this.relationtblConfig_Country_tblConfig_CountryPrefix_fk_constraint = this.Relations["tblConfig_Country_tblConfig_CountryPrefix_fk_constraint"];
            this.relationtblConfig_VWM_Callflow_tblConfig_VWM_PortGroups_fk_constraint = this.Relations["tblConfig_VWM_Callflow_tblConfig_VWM_PortGroups_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_PromptMembers_fk_constraint = this.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_PromptMembers_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_VWM_Prompts_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_VWM_Prompts_fk_constraint"];
            this.relationtblConfig_VWM_Rules_tblConfig_VWM_Rules_RoutingRules_fk_constraint = this.Relations["tblConfig_VWM_Rules_tblConfig_VWM_Rules_RoutingRules_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_VWM_Rules_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_VWM_Rules_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_VWM_Rules_Variables_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_VWM_Rules_Variables_fk_constraint"];
            this.relationtblConfig_VWM_Variables_tblConfig_VWM_Rules_Variables_fk_constraint = this.Relations["tblConfig_VWM_Variables_tblConfig_VWM_Rules_Variables_fk_constraint"];
            this.relationtblConfig_VWM_Rules_tblConfig_VWM_Rules_Variables_fk_constraint = this.Relations["tblConfig_VWM_Rules_tblConfig_VWM_Rules_Variables_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_VWM_Variables_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_VWM_Variables_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_PlayList_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_PlayList_fk_constraint"];
            this.relationtblConfig_PlayList_tblConfig_PlayListComputerMembers_fk_constraint = this.Relations["tblConfig_PlayList_tblConfig_PlayListComputerMembers_fk_constraint"];
            this.relationtblEnterprise_Computer_tblConfig_PlayListComputerMembers_fk_constraint = this.Relations["tblEnterprise_Computer_tblConfig_PlayListComputerMembers_fk_constraint"];
            this.relationtblConfig_PlayList_tblConfig_PlayListQueueMembers_fk_constraint = this.Relations["tblConfig_PlayList_tblConfig_PlayListQueueMembers_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_PlayListQueueMembers_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_PlayListQueueMembers_fk_constraint"];
            this.relationtblConfig_Song_tblConfig_PlayListSongMembers_fk_constraint = this.Relations["tblConfig_Song_tblConfig_PlayListSongMembers_fk_constraint"];
            this.relationtblConfig_PlayList_tblConfig_PlayListSongMembers_fk_constraint = this.Relations["tblConfig_PlayList_tblConfig_PlayListSongMembers_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_PlayListSongMembers_fk_constraint = this.Relations["tblConfig_VWM_Prompts_tblConfig_PlayListSongMembers_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_Song_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_Song_fk_constraint"];
            this.relationtblConfig_VWM_Callflow_tblConfig_HuntGroup_fk_constraint = this.Relations["tblConfig_VWM_Callflow_tblConfig_HuntGroup_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_HuntGroup_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_HuntGroup_fk_constraint"];
            this.relationtblConfig_HuntGroup_tblConfig_HuntGroupMembers_fk_constraint = this.Relations["tblConfig_HuntGroup_tblConfig_HuntGroupMembers_fk_constraint"];
            this.relationtblConfig_Extension_tblConfig_HuntGroupMembers_fk_constraint = this.Relations["tblConfig_Extension_tblConfig_HuntGroupMembers_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblCCS_Holiday_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblCCS_Holiday_fk_constraint"];
            this.relationtblConfig_VWM_Subroutine_tblConfig_VWM_CallbackGlobalProperties_fk_constraint = this.Relations["tblConfig_VWM_Subroutine_tblConfig_VWM_CallbackGlobalProperties_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_VWM_CallbackGlobalProperties_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_VWM_CallbackGlobalProperties_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_VWM_ConditionBranches_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_VWM_ConditionBranches_fk_constraint"];
            this.relationtblConfig_VWM_Subroutine_tblConfig_VWM_ConditionBranches_fk_constraint = this.Relations["tblConfig_VWM_Subroutine_tblConfig_VWM_ConditionBranches_fk_constraint"];
            this.relationtblConfig_VWM_Callflow_tblConfig_VWM_ConditionBranches_fk_constraint = this.Relations["tblConfig_VWM_Callflow_tblConfig_VWM_ConditionBranches_fk_constraint"];
            this.relationtblConfig_VWM_Subroutine_tblConfig_VWM_CallflowSubroutineMembers_fk_constraint = this.Relations["tblConfig_VWM_Subroutine_tblConfig_VWM_CallflowSubroutineMembers_fk_constraint"];
            this.relationtblConfig_VWM_Callflow_tblConfig_VWM_CallflowSubroutineMembers_fk_constraint = this.Relations["tblConfig_VWM_Callflow_tblConfig_VWM_CallflowSubroutineMembers_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_WorkLoad_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_WorkLoad_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_NodeMembers_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_NodeMembers_fk_constraint"];
            this.relationtblEnterprise_Computer_tblEnterpriseConfig_NodeMembers_fk_constraint = this.Relations["tblEnterprise_Computer_tblEnterpriseConfig_NodeMembers_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Endpoint_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Endpoint_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_AgentPreannounce_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_AgentPreannounce_fk_constraint"];
            this.relationtblConfig_Employee_tblConfig_AgentPreannounce_fk_constraint = this.Relations["tblConfig_Employee_tblConfig_AgentPreannounce_fk_constraint"];
            this.relationtblEnterprise_Gateway_tblEnterpriseConfig_Node_Attributes_SIP_fk_constraint = this.Relations["tblEnterprise_Gateway_tblEnterpriseConfig_Node_Attributes_SIP_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SIP_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SIP_fk_constraint"];
            this.relationtblConfig_Employee_tblConfig_AlarmConfig_fk_constraint = this.Relations["tblConfig_Employee_tblConfig_AlarmConfig_fk_constraint"];
            this.relationtblConfig_AlarmConfig_tblConfig_AlarmConfigItems_fk_constraint = this.Relations["tblConfig_AlarmConfig_tblConfig_AlarmConfigItems_fk_constraint"];
            this.relationtblConfig_Employee_tblConfig_AlarmSharing_fk_constraint = this.Relations["tblConfig_Employee_tblConfig_AlarmSharing_fk_constraint"];
            this.relationtblConfig_AlarmConfig_tblConfig_AlarmSharing_fk_constraint = this.Relations["tblConfig_AlarmConfig_tblConfig_AlarmSharing_fk_constraint"];
            this.relationtblConfig_Employee_tblConfig_AlarmStatus_fk_constraint = this.Relations["tblConfig_Employee_tblConfig_AlarmStatus_fk_constraint"];
            this.relationtblConfig_AlarmConfig_tblConfig_AlarmStatus_fk_constraint = this.Relations["tblConfig_AlarmConfig_tblConfig_AlarmStatus_fk_constraint"];
            this.relationFK_AgentState_AgentShift = this.Relations["FK_AgentState_AgentShift"];
            this.relationFK_EmployeeState_EmployeeAdherence = this.Relations["FK_EmployeeState_EmployeeAdherence"];
            this.relationFK_EmployeeAdherence_ShiftAdherence = this.Relations["FK_EmployeeAdherence_ShiftAdherence"];
            this.relationFK_ShiftAdherence_tblShiftOutOfAdherence = this.Relations["FK_ShiftAdherence_tblShiftOutOfAdherence"];
            this.relationFK_ShiftAdherence_EmbeddedAdherence = this.Relations["FK_ShiftAdherence_EmbeddedAdherence"];
            this.relationFK_EmbeddedAdherence_EmbeddedOutOfAdherenceEvent = this.Relations["FK_EmbeddedAdherence_EmbeddedOutOfAdherenceEvent"];
            this.relationFK_QueueNow_QueueByPeriod = this.Relations["FK_QueueNow_QueueByPeriod"];
            this.relationFK_QueueNow_QueueTotal = this.Relations["FK_QueueNow_QueueTotal"];
            this.relationQueueAgentShiftQueueAgentGroupShift = this.Relations["FK_QueueAgentShift_QueueAgentGroupShift"];
            this.relationFK_AgentState_QueueAgentShift = this.Relations["FK_AgentState_QueueAgentShift"];
            this.relationFK_QueueNow_QueueAgentShift = this.Relations["FK_QueueNow_QueueAgentShift"];
            this.relationFK_QueueAgentGroupShift_QueueAgentShift = this.Relations["FK_QueueAgentGroupShift_QueueAgentShift"];
            this.relationQueueNowQueueAgentGroupShift = this.Relations["FK_QueueNow_QueueAgentGroupShift"];
            this.relationFK_QueueGroupNow_QueueGroupByPeriod = this.Relations["FK_QueueGroupNow_QueueGroupByPeriod"];
            this.relationFK_QueueNow_VisualQueue = this.Relations["FK_QueueNow_VisualQueue"];
            this.relationFK_QueueNow_AcdConversation = this.Relations["FK_QueueNow_AcdConversation"];
            this.relationFK_AgentState_AcdConversation = this.Relations["FK_AgentState_AcdConversation"];
            this.relationAgentState_ExtensionState = this.Relations["AgentState_ExtensionState"];
            this.relationExtensionState_tblAlarmInfo = this.Relations["ExtensionState_tblAlarmInfo"];
        }
    }
}

#pragma warning restore 1591
