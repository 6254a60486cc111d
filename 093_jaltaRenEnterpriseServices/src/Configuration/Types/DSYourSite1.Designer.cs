namespace jaltaRen.EnterpriseServices.Configuration.Types {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        internal void InitVars(bool initTable) {
            this.tabletblConfig_AccountCode = ((tblConfig_AccountCodeDataTable)(base.Tables["tblConfig_AccountCode"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_AccountCode != null)) {
                    this.tabletblConfig_AccountCode.InitVars();
                }
            }
            this.tabletblConfig_Agent = ((tblConfig_AgentDataTable)(base.Tables["tblConfig_Agent"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Agent != null)) {
                    this.tabletblConfig_Agent.InitVars();
                }
            }
            this.tabletblConfig_AgentGroup = ((tblConfig_AgentGroupDataTable)(base.Tables["tblConfig_AgentGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_AgentGroup != null)) {
                    this.tabletblConfig_AgentGroup.InitVars();
                }
            }
            this.tabletblConfig_AgentGroupMembers = ((tblConfig_AgentGroupMembersDataTable)(base.Tables["tblConfig_AgentGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_AgentGroupMembers != null)) {
                    this.tabletblConfig_AgentGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_ANI = ((tblConfig_ANIDataTable)(base.Tables["tblConfig_ANI"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_ANI != null)) {
                    this.tabletblConfig_ANI.InitVars();
                }
            }
            this.tabletblConfig_Attributes_6150_Employee = ((tblConfig_Attributes_6150_EmployeeDataTable)(base.Tables["tblConfig_Attributes_6150_Employee"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_6150_Employee != null)) {
                    this.tabletblConfig_Attributes_6150_Employee.InitVars();
                }
            }
            this.tabletblConfig_Attributes_Chat_Queue = ((tblConfig_Attributes_Chat_QueueDataTable)(base.Tables["tblConfig_Attributes_Chat_Queue"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_Chat_Queue != null)) {
                    this.tabletblConfig_Attributes_Chat_Queue.InitVars();
                }
            }
            this.tabletblConfig_Attributes_Exchange_AgentGroup = ((tblConfig_Attributes_Exchange_AgentGroupDataTable)(base.Tables["tblConfig_Attributes_Exchange_AgentGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_Exchange_AgentGroup != null)) {
                    this.tabletblConfig_Attributes_Exchange_AgentGroup.InitVars();
                }
            }
            this.tabletblConfig_Attributes_Exchange_Queue = ((tblConfig_Attributes_Exchange_QueueDataTable)(base.Tables["tblConfig_Attributes_Exchange_Queue"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_Exchange_Queue != null)) {
                    this.tabletblConfig_Attributes_Exchange_Queue.InitVars();
                }
            }
            this.tabletblConfig_Attributes_Fax_AgentGroup = ((tblConfig_Attributes_Fax_AgentGroupDataTable)(base.Tables["tblConfig_Attributes_Fax_AgentGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_Fax_AgentGroup != null)) {
                    this.tabletblConfig_Attributes_Fax_AgentGroup.InitVars();
                }
            }
            this.tabletblConfig_Attributes_Fax_Queue = ((tblConfig_Attributes_Fax_QueueDataTable)(base.Tables["tblConfig_Attributes_Fax_Queue"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_Fax_Queue != null)) {
                    this.tabletblConfig_Attributes_Fax_Queue.InitVars();
                }
            }
            this.tabletblConfig_Attributes_Mitai_Queue = ((tblConfig_Attributes_Mitai_QueueDataTable)(base.Tables["tblConfig_Attributes_Mitai_Queue"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_Mitai_Queue != null)) {
                    this.tabletblConfig_Attributes_Mitai_Queue.InitVars();
                }
            }
            this.tabletblConfig_Attributes_User_Employee = ((tblConfig_Attributes_User_EmployeeDataTable)(base.Tables["tblConfig_Attributes_User_Employee"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_User_Employee != null)) {
                    this.tabletblConfig_Attributes_User_Employee.InitVars();
                }
            }
            this.tabletblConfig_DNIS = ((tblConfig_DNISDataTable)(base.Tables["tblConfig_DNIS"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_DNIS != null)) {
                    this.tabletblConfig_DNIS.InitVars();
                }
            }
            this.tabletblConfig_DNISGroup = ((tblConfig_DNISGroupDataTable)(base.Tables["tblConfig_DNISGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_DNISGroup != null)) {
                    this.tabletblConfig_DNISGroup.InitVars();
                }
            }
            this.tabletblConfig_DNISGroupMembers = ((tblConfig_DNISGroupMembersDataTable)(base.Tables["tblConfig_DNISGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_DNISGroupMembers != null)) {
                    this.tabletblConfig_DNISGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_Employee = ((tblConfig_EmployeeDataTable)(base.Tables["tblConfig_Employee"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Employee != null)) {
                    this.tabletblConfig_Employee.InitVars();
                }
            }
            this.tabletblConfig_EmployeeExtensionMembers = ((tblConfig_EmployeeExtensionMembersDataTable)(base.Tables["tblConfig_EmployeeExtensionMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_EmployeeExtensionMembers != null)) {
                    this.tabletblConfig_EmployeeExtensionMembers.InitVars();
                }
            }
            this.tabletblConfig_EmployeeGroup = ((tblConfig_EmployeeGroupDataTable)(base.Tables["tblConfig_EmployeeGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_EmployeeGroup != null)) {
                    this.tabletblConfig_EmployeeGroup.InitVars();
                }
            }
            this.tabletblConfig_EmployeeGroupMembers = ((tblConfig_EmployeeGroupMembersDataTable)(base.Tables["tblConfig_EmployeeGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_EmployeeGroupMembers != null)) {
                    this.tabletblConfig_EmployeeGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_Exchange_Response = ((tblConfig_Exchange_ResponseDataTable)(base.Tables["tblConfig_Exchange_Response"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Exchange_Response != null)) {
                    this.tabletblConfig_Exchange_Response.InitVars();
                }
            }
            this.tabletblConfig_Extension = ((tblConfig_ExtensionDataTable)(base.Tables["tblConfig_Extension"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Extension != null)) {
                    this.tabletblConfig_Extension.InitVars();
                }
            }
            this.tabletblConfig_ExtensionGroup = ((tblConfig_ExtensionGroupDataTable)(base.Tables["tblConfig_ExtensionGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_ExtensionGroup != null)) {
                    this.tabletblConfig_ExtensionGroup.InitVars();
                }
            }
            this.tabletblConfig_ExtensionGroupMembers = ((tblConfig_ExtensionGroupMembersDataTable)(base.Tables["tblConfig_ExtensionGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_ExtensionGroupMembers != null)) {
                    this.tabletblConfig_ExtensionGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_IQueueAction = ((tblConfig_IQueueActionDataTable)(base.Tables["tblConfig_IQueueAction"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_IQueueAction != null)) {
                    this.tabletblConfig_IQueueAction.InitVars();
                }
            }
            this.tabletblConfig_IQueueActionGroup = ((tblConfig_IQueueActionGroupDataTable)(base.Tables["tblConfig_IQueueActionGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_IQueueActionGroup != null)) {
                    this.tabletblConfig_IQueueActionGroup.InitVars();
                }
            }
            this.tabletblConfig_IQueueActionGroupMembers = ((tblConfig_IQueueActionGroupMembersDataTable)(base.Tables["tblConfig_IQueueActionGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_IQueueActionGroupMembers != null)) {
                    this.tabletblConfig_IQueueActionGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_IQueueExitReason = ((tblConfig_IQueueExitReasonDataTable)(base.Tables["tblConfig_IQueueExitReason"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_IQueueExitReason != null)) {
                    this.tabletblConfig_IQueueExitReason.InitVars();
                }
            }
            this.tabletblConfig_IQueueVoiceCallbackQueue = ((tblConfig_IQueueVoiceCallbackQueueDataTable)(base.Tables["tblConfig_IQueueVoiceCallbackQueue"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_IQueueVoiceCallbackQueue != null)) {
                    this.tabletblConfig_IQueueVoiceCallbackQueue.InitVars();
                }
            }
            this.tabletblConfig_IQueueVoiceCallbackQueueGroup = ((tblConfig_IQueueVoiceCallbackQueueGroupDataTable)(base.Tables["tblConfig_IQueueVoiceCallbackQueueGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_IQueueVoiceCallbackQueueGroup != null)) {
                    this.tabletblConfig_IQueueVoiceCallbackQueueGroup.InitVars();
                }
            }
            this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers = ((tblConfig_IQueueVoiceCallbackQueueGroupMembersDataTable)(base.Tables["tblConfig_IQueueVoiceCallbackQueueGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers != null)) {
                    this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_IQueueWebCallbackQueue = ((tblConfig_IQueueWebCallbackQueueDataTable)(base.Tables["tblConfig_IQueueWebCallbackQueue"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_IQueueWebCallbackQueue != null)) {
                    this.tabletblConfig_IQueueWebCallbackQueue.InitVars();
                }
            }
            this.tabletblConfig_IQueueWebCallbackQueueGroup = ((tblConfig_IQueueWebCallbackQueueGroupDataTable)(base.Tables["tblConfig_IQueueWebCallbackQueueGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_IQueueWebCallbackQueueGroup != null)) {
                    this.tabletblConfig_IQueueWebCallbackQueueGroup.InitVars();
                }
            }
            this.tabletblConfig_IQueueWebCallbackQueueGroupMembers = ((tblConfig_IQueueWebCallbackQueueGroupMembersDataTable)(base.Tables["tblConfig_IQueueWebCallbackQueueGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_IQueueWebCallbackQueueGroupMembers != null)) {
                    this.tabletblConfig_IQueueWebCallbackQueueGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_MakeBusyReasonCode = ((tblConfig_MakeBusyReasonCodeDataTable)(base.Tables["tblConfig_MakeBusyReasonCode"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_MakeBusyReasonCode != null)) {
                    this.tabletblConfig_MakeBusyReasonCode.InitVars();
                }
            }
            this.tabletblConfig_Queue = ((tblConfig_QueueDataTable)(base.Tables["tblConfig_Queue"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Queue != null)) {
                    this.tabletblConfig_Queue.InitVars();
                }
            }
            this.tabletblConfig_QueueAgentGroupMembers = ((tblConfig_QueueAgentGroupMembersDataTable)(base.Tables["tblConfig_QueueAgentGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_QueueAgentGroupMembers != null)) {
                    this.tabletblConfig_QueueAgentGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_QueueControlPlan = ((tblConfig_QueueControlPlanDataTable)(base.Tables["tblConfig_QueueControlPlan"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_QueueControlPlan != null)) {
                    this.tabletblConfig_QueueControlPlan.InitVars();
                }
            }
            this.tabletblConfig_QueueControlPlan_DecisionTree = ((tblConfig_QueueControlPlan_DecisionTreeDataTable)(base.Tables["tblConfig_QueueControlPlan_DecisionTree"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_QueueControlPlan_DecisionTree != null)) {
                    this.tabletblConfig_QueueControlPlan_DecisionTree.InitVars();
                }
            }
            this.tabletblConfig_QueueGroup = ((tblConfig_QueueGroupDataTable)(base.Tables["tblConfig_QueueGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_QueueGroup != null)) {
                    this.tabletblConfig_QueueGroup.InitVars();
                }
            }
            this.tabletblConfig_QueueGroupMembers = ((tblConfig_QueueGroupMembersDataTable)(base.Tables["tblConfig_QueueGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_QueueGroupMembers != null)) {
                    this.tabletblConfig_QueueGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_QueueSpectrums = ((tblConfig_QueueSpectrumsDataTable)(base.Tables["tblConfig_QueueSpectrums"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_QueueSpectrums != null)) {
                    this.tabletblConfig_QueueSpectrums.InitVars();
                }
            }
            this.tabletblConfig_Schedule = ((tblConfig_ScheduleDataTable)(base.Tables["tblConfig_Schedule"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Schedule != null)) {
                    this.tabletblConfig_Schedule.InitVars();
                }
            }
            this.tabletblConfig_Schedule_ExclusionDays = ((tblConfig_Schedule_ExclusionDaysDataTable)(base.Tables["tblConfig_Schedule_ExclusionDays"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Schedule_ExclusionDays != null)) {
                    this.tabletblConfig_Schedule_ExclusionDays.InitVars();
                }
            }
            this.tabletblConfig_Schedule_ExclusionDaysList = ((tblConfig_Schedule_ExclusionDaysListDataTable)(base.Tables["tblConfig_Schedule_ExclusionDaysList"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Schedule_ExclusionDaysList != null)) {
                    this.tabletblConfig_Schedule_ExclusionDaysList.InitVars();
                }
            }
            this.tabletblConfig_Team = ((tblConfig_TeamDataTable)(base.Tables["tblConfig_Team"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Team != null)) {
                    this.tabletblConfig_Team.InitVars();
                }
            }
            this.tabletblConfig_TeamAgentGroupMembers = ((tblConfig_TeamAgentGroupMembersDataTable)(base.Tables["tblConfig_TeamAgentGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_TeamAgentGroupMembers != null)) {
                    this.tabletblConfig_TeamAgentGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_Trunk = ((tblConfig_TrunkDataTable)(base.Tables["tblConfig_Trunk"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Trunk != null)) {
                    this.tabletblConfig_Trunk.InitVars();
                }
            }
            this.tabletblConfig_TrunkGroup = ((tblConfig_TrunkGroupDataTable)(base.Tables["tblConfig_TrunkGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_TrunkGroup != null)) {
                    this.tabletblConfig_TrunkGroup.InitVars();
                }
            }
            this.tabletblConfig_TrunkGroupMembers = ((tblConfig_TrunkGroupMembersDataTable)(base.Tables["tblConfig_TrunkGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_TrunkGroupMembers != null)) {
                    this.tabletblConfig_TrunkGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_CA_Subscriber = ((tblConfig_CA_SubscriberDataTable)(base.Tables["tblConfig_CA_Subscriber"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_Subscriber != null)) {
                    this.tabletblConfig_CA_Subscriber.InitVars();
                }
            }
            this.tabletblConfig_CA_SubscriberAccountCodeMembers = ((tblConfig_CA_SubscriberAccountCodeMembersDataTable)(base.Tables["tblConfig_CA_SubscriberAccountCodeMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_SubscriberAccountCodeMembers != null)) {
                    this.tabletblConfig_CA_SubscriberAccountCodeMembers.InitVars();
                }
            }
            this.tabletblConfig_CA_SubscriberExtensionMembers = ((tblConfig_CA_SubscriberExtensionMembersDataTable)(base.Tables["tblConfig_CA_SubscriberExtensionMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_SubscriberExtensionMembers != null)) {
                    this.tabletblConfig_CA_SubscriberExtensionMembers.InitVars();
                }
            }
            this.tabletblConfig_CA_SubscriberGroup = ((tblConfig_CA_SubscriberGroupDataTable)(base.Tables["tblConfig_CA_SubscriberGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_SubscriberGroup != null)) {
                    this.tabletblConfig_CA_SubscriberGroup.InitVars();
                }
            }
            this.tabletblConfig_CA_SubscriberPlan = ((tblConfig_CA_SubscriberPlanDataTable)(base.Tables["tblConfig_CA_SubscriberPlan"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_SubscriberPlan != null)) {
                    this.tabletblConfig_CA_SubscriberPlan.InitVars();
                }
            }
            this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members = ((tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersDataTable)(base.Tables["tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members != null)) {
                    this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.InitVars();
                }
            }
            this.tabletblConfig_CA_SubscriberPlanDNISRates = ((tblConfig_CA_SubscriberPlanDNISRatesDataTable)(base.Tables["tblConfig_CA_SubscriberPlanDNISRates"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_SubscriberPlanDNISRates != null)) {
                    this.tabletblConfig_CA_SubscriberPlanDNISRates.InitVars();
                }
            }
            this.tabletblConfig_CA_BillingPeriodOption = ((tblConfig_CA_BillingPeriodOptionDataTable)(base.Tables["tblConfig_CA_BillingPeriodOption"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_BillingPeriodOption != null)) {
                    this.tabletblConfig_CA_BillingPeriodOption.InitVars();
                }
            }
            this.tabletblConfig_CA_CallType = ((tblConfig_CA_CallTypeDataTable)(base.Tables["tblConfig_CA_CallType"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_CallType != null)) {
                    this.tabletblConfig_CA_CallType.InitVars();
                }
            }
            this.tabletblConfig_CA_CarrierPlan = ((tblConfig_CA_CarrierPlanDataTable)(base.Tables["tblConfig_CA_CarrierPlan"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_CarrierPlan != null)) {
                    this.tabletblConfig_CA_CarrierPlan.InitVars();
                }
            }
            this.tabletblConfig_CA_CarrierPlanDNISRates = ((tblConfig_CA_CarrierPlanDNISRatesDataTable)(base.Tables["tblConfig_CA_CarrierPlanDNISRates"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_CarrierPlanDNISRates != null)) {
                    this.tabletblConfig_CA_CarrierPlanDNISRates.InitVars();
                }
            }
            this.tabletblConfig_CA_DigitPatterns = ((tblConfig_CA_DigitPatternsDataTable)(base.Tables["tblConfig_CA_DigitPatterns"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_DigitPatterns != null)) {
                    this.tabletblConfig_CA_DigitPatterns.InitVars();
                }
            }
            this.tabletblConfig_DNDReasonCode = ((tblConfig_DNDReasonCodeDataTable)(base.Tables["tblConfig_DNDReasonCode"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_DNDReasonCode != null)) {
                    this.tabletblConfig_DNDReasonCode.InitVars();
                }
            }
            this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members = ((tblConfig_CA_DigitPatterns_SubscriberRate_MembersDataTable)(base.Tables["tblConfig_CA_DigitPatterns_SubscriberRate_Members"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members != null)) {
                    this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.InitVars();
                }
            }
            this.tabletblConfig_CA_PhoneNumberGroup = ((tblConfig_CA_PhoneNumberGroupDataTable)(base.Tables["tblConfig_CA_PhoneNumberGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_PhoneNumberGroup != null)) {
                    this.tabletblConfig_CA_PhoneNumberGroup.InitVars();
                }
            }
            this.tabletblConfig_CA_PhoneNumberGroupMembers = ((tblConfig_CA_PhoneNumberGroupMembersDataTable)(base.Tables["tblConfig_CA_PhoneNumberGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_PhoneNumberGroupMembers != null)) {
                    this.tabletblConfig_CA_PhoneNumberGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_CA_Rate = ((tblConfig_CA_RateDataTable)(base.Tables["tblConfig_CA_Rate"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_Rate != null)) {
                    this.tabletblConfig_CA_Rate.InitVars();
                }
            }
            this.tabletblConfig_CA_ChargeBand = ((tblConfig_CA_ChargeBandDataTable)(base.Tables["tblConfig_CA_ChargeBand"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_ChargeBand != null)) {
                    this.tabletblConfig_CA_ChargeBand.InitVars();
                }
            }
            this.tabletblCCS_Recurrence = ((tblCCS_RecurrenceDataTable)(base.Tables["tblCCS_Recurrence"]));
            if ((initTable == true)) {
                if ((this.tabletblCCS_Recurrence != null)) {
                    this.tabletblCCS_Recurrence.InitVars();
                }
            }
            this.tabletblConfig_CA_SubscriberGroup_Members = ((tblConfig_CA_SubscriberGroup_MembersDataTable)(base.Tables["tblConfig_CA_SubscriberGroup_Members"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_SubscriberGroup_Members != null)) {
                    this.tabletblConfig_CA_SubscriberGroup_Members.InitVars();
                }
            }
            this.tabletblEnterprise_ClusterName = ((tblEnterprise_ClusterNameDataTable)(base.Tables["tblEnterprise_ClusterName"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterprise_ClusterName != null)) {
                    this.tabletblEnterprise_ClusterName.InitVars();
                }
            }
            this.tabletblEnterprise_Computer = ((tblEnterprise_ComputerDataTable)(base.Tables["tblEnterprise_Computer"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterprise_Computer != null)) {
                    this.tabletblEnterprise_Computer.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Enterprise = ((tblEnterpriseConfig_EnterpriseDataTable)(base.Tables["tblEnterpriseConfig_Enterprise"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Enterprise != null)) {
                    this.tabletblEnterpriseConfig_Enterprise.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node = ((tblEnterpriseConfig_NodeDataTable)(base.Tables["tblEnterpriseConfig_Node"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node != null)) {
                    this.tabletblEnterpriseConfig_Node.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_AlarmRules = ((tblEnterpriseConfig_Node_AlarmRulesDataTable)(base.Tables["tblEnterpriseConfig_Node_AlarmRules"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_AlarmRules != null)) {
                    this.tabletblEnterpriseConfig_Node_AlarmRules.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI = ((tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_Attributes_Exchange = ((tblEnterpriseConfig_Node_Attributes_ExchangeDataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_Exchange"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_Exchange != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_Exchange.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_Attributes_iQueue = ((tblEnterpriseConfig_Node_Attributes_iQueueDataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_iQueue"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_iQueue != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_iQueue.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_Attributes_SX200 = ((tblEnterpriseConfig_Node_Attributes_SX200DataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_SX200"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_SX200 != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_SX200.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD = ((tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_SX2000ACD"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI = ((tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_SX2000MiTAI"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD = ((tblEnterpriseConfig_Node_Attributes_SX2000UCDDataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_SX2000UCD"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_Attributes_SX200RT = ((tblEnterpriseConfig_Node_Attributes_SX200RTDataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_SX200RT"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_SX200RT != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_Attributes_Callator5000 = ((tblEnterpriseConfig_Node_Attributes_Callator5000DataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_Callator5000"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_Callator5000 != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Site = ((tblEnterpriseConfig_SiteDataTable)(base.Tables["tblEnterpriseConfig_Site"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Site != null)) {
                    this.tabletblEnterpriseConfig_Site.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Site_Priority = ((tblEnterpriseConfig_Site_PriorityDataTable)(base.Tables["tblEnterpriseConfig_Site_Priority"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Site_Priority != null)) {
                    this.tabletblEnterpriseConfig_Site_Priority.InitVars();
                }
            }
            this.tabletblLookup_AuditCalls = ((tblLookup_AuditCallsDataTable)(base.Tables["tblLookup_AuditCalls"]));
            if ((initTable == true)) {
                if ((this.tabletblLookup_AuditCalls != null)) {
                    this.tabletblLookup_AuditCalls.InitVars();
                }
            }
            this.tabletblLookup_Country = ((tblLookup_CountryDataTable)(base.Tables["tblLookup_Country"]));
            if ((initTable == true)) {
                if ((this.tabletblLookup_Country != null)) {
                    this.tabletblLookup_Country.InitVars();
                }
            }
            this.tabletblLookup_NodeType = ((tblLookup_NodeTypeDataTable)(base.Tables["tblLookup_NodeType"]));
            if ((initTable == true)) {
                if ((this.tabletblLookup_NodeType != null)) {
                    this.tabletblLookup_NodeType.InitVars();
                }
            }
            this.tabletblLookup_TimeInterval = ((tblLookup_TimeIntervalDataTable)(base.Tables["tblLookup_TimeInterval"]));
            if ((initTable == true)) {
                if ((this.tabletblLookup_TimeInterval != null)) {
                    this.tabletblLookup_TimeInterval.InitVars();
                }
            }
            this.tabletblSmtpServers = ((tblSmtpServersDataTable)(base.Tables["tblSmtpServers"]));
            if ((initTable == true)) {
                if ((this.tabletblSmtpServers != null)) {
                    this.tabletblSmtpServers.InitVars();
                }
            }
            this.tabletblConfig_AccountCodeGroup = ((tblConfig_AccountCodeGroupDataTable)(base.Tables["tblConfig_AccountCodeGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_AccountCodeGroup != null)) {
                    this.tabletblConfig_AccountCodeGroup.InitVars();
                }
            }
            this.tabletblConfig_AccountCodeGroupMembers = ((tblConfig_AccountCodeGroupMembersDataTable)(base.Tables["tblConfig_AccountCodeGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_AccountCodeGroupMembers != null)) {
                    this.tabletblConfig_AccountCodeGroupMembers.InitVars();
                }
            }
            this.tabletblContact_MailAddress = ((tblContact_MailAddressDataTable)(base.Tables["tblContact_MailAddress"]));
            if ((initTable == true)) {
                if ((this.tabletblContact_MailAddress != null)) {
                    this.tabletblContact_MailAddress.InitVars();
                }
            }
            this.tabletblContact_MailGroupMembers = ((tblContact_MailGroupMembersDataTable)(base.Tables["tblContact_MailGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblContact_MailGroupMembers != null)) {
                    this.tabletblContact_MailGroupMembers.InitVars();
                }
            }
            this.tabletblContact_MailGroup = ((tblContact_MailGroupDataTable)(base.Tables["tblContact_MailGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblContact_MailGroup != null)) {
                    this.tabletblContact_MailGroup.InitVars();
                }
            }
            this.tabletblConfig_COS = ((tblConfig_COSDataTable)(base.Tables["tblConfig_COS"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_COS != null)) {
                    this.tabletblConfig_COS.InitVars();
                }
            }
            this.tabletblConfig_COR = ((tblConfig_CORDataTable)(base.Tables["tblConfig_COR"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_COR != null)) {
                    this.tabletblConfig_COR.InitVars();
                }
            }
            this.tabletblConfig_SystemOptions = ((tblConfig_SystemOptionsDataTable)(base.Tables["tblConfig_SystemOptions"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_SystemOptions != null)) {
                    this.tabletblConfig_SystemOptions.InitVars();
                }
            }
            this.tabletblConfig_SMDROptions = ((tblConfig_SMDROptionsDataTable)(base.Tables["tblConfig_SMDROptions"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_SMDROptions != null)) {
                    this.tabletblConfig_SMDROptions.InitVars();
                }
            }
            this.tabletblConfig_DeleteTracking = ((tblConfig_DeleteTrackingDataTable)(base.Tables["tblConfig_DeleteTracking"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_DeleteTracking != null)) {
                    this.tabletblConfig_DeleteTracking.InitVars();
                }
            }
            this.tabletblCCS_Schedule = ((tblCCS_ScheduleDataTable)(base.Tables["tblCCS_Schedule"]));
            if ((initTable == true)) {
                if ((this.tabletblCCS_Schedule != null)) {
                    this.tabletblCCS_Schedule.InitVars();
                }
            }
            this.tabletblCCS_EmployeeSchedulingProfile = ((tblCCS_EmployeeSchedulingProfileDataTable)(base.Tables["tblCCS_EmployeeSchedulingProfile"]));
            if ((initTable == true)) {
                if ((this.tabletblCCS_EmployeeSchedulingProfile != null)) {
                    this.tabletblCCS_EmployeeSchedulingProfile.InitVars();
                }
            }
            this.tabletblCCS_EmployeePayroll = ((tblCCS_EmployeePayrollDataTable)(base.Tables["tblCCS_EmployeePayroll"]));
            if ((initTable == true)) {
                if ((this.tabletblCCS_EmployeePayroll != null)) {
                    this.tabletblCCS_EmployeePayroll.InitVars();
                }
            }
            this.tabletblCCS_ScheduleEmployeeRelation = ((tblCCS_ScheduleEmployeeRelationDataTable)(base.Tables["tblCCS_ScheduleEmployeeRelation"]));
            if ((initTable == true)) {
                if ((this.tabletblCCS_ScheduleEmployeeRelation != null)) {
                    this.tabletblCCS_ScheduleEmployeeRelation.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd = ((tblEnterpriseConfig_Node_Attributes_OCSFrontEndDataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_OCSFrontEnd"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation = ((tblEnterpriseConfig_Node_Attributes_OCSMediationDataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_OCSMediation"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation.InitVars();
                }
            }
            this.tabletblConfig_Attributes_OCS_Queue = ((tblConfig_Attributes_OCS_QueueDataTable)(base.Tables["tblConfig_Attributes_OCS_Queue"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_OCS_Queue != null)) {
                    this.tabletblConfig_Attributes_OCS_Queue.InitVars();
                }
            }
            this.tabletblConfig_Attributes_OCS_Employee = ((tblConfig_Attributes_OCS_EmployeeDataTable)(base.Tables["tblConfig_Attributes_OCS_Employee"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_OCS_Employee != null)) {
                    this.tabletblConfig_Attributes_OCS_Employee.InitVars();
                }
            }
            this.tabletblConfig_OCSACDPresenceState = ((tblConfig_OCSACDPresenceStateDataTable)(base.Tables["tblConfig_OCSACDPresenceState"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_OCSACDPresenceState != null)) {
                    this.tabletblConfig_OCSACDPresenceState.InitVars();
                }
            }
            this.tabletblConfig_MusicOnHold = ((tblConfig_MusicOnHoldDataTable)(base.Tables["tblConfig_MusicOnHold"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_MusicOnHold != null)) {
                    this.tabletblConfig_MusicOnHold.InitVars();
                }
            }
            this.tabletblSecurity_Role = ((tblSecurity_RoleDataTable)(base.Tables["tblSecurity_Role"]));
            if ((initTable == true)) {
                if ((this.tabletblSecurity_Role != null)) {
                    this.tabletblSecurity_Role.InitVars();
                }
            }
            this.tabletblConfig_QueueCondition_DecisionTree = ((tblConfig_QueueCondition_DecisionTreeDataTable)(base.Tables["tblConfig_QueueCondition_DecisionTree"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_QueueCondition_DecisionTree != null)) {
                    this.tabletblConfig_QueueCondition_DecisionTree.InitVars();
                }
            }
            this.tabletblConfig_Attributes_User_Preferences = ((tblConfig_Attributes_User_PreferencesDataTable)(base.Tables["tblConfig_Attributes_User_Preferences"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_User_Preferences != null)) {
                    this.tabletblConfig_Attributes_User_Preferences.InitVars();
                }
            }
            this.tabletblConfig_Country = ((tblConfig_CountryDataTable)(base.Tables["tblConfig_Country"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Country != null)) {
                    this.tabletblConfig_Country.InitVars();
                }
            }
            this.tabletblConfig_CountryPrefix = ((tblConfig_CountryPrefixDataTable)(base.Tables["tblConfig_CountryPrefix"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CountryPrefix != null)) {
                    this.tabletblConfig_CountryPrefix.InitVars();
                }
            }
            this.tabletblConfig_VWM_CallbackPlan = ((tblConfig_VWM_CallbackPlanDataTable)(base.Tables["tblConfig_VWM_CallbackPlan"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_VWM_CallbackPlan != null)) {
                    this.tabletblConfig_VWM_CallbackPlan.InitVars();
                }
            }
            this.tabletblConfig_VWM_Callflow = ((tblConfig_VWM_CallflowDataTable)(base.Tables["tblConfig_VWM_Callflow"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_VWM_Callflow != null)) {
                    this.tabletblConfig_VWM_Callflow.InitVars();
                }
            }
            this.tabletblConfig_VWM_PortGroups = ((tblConfig_VWM_PortGroupsDataTable)(base.Tables["tblConfig_VWM_PortGroups"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_VWM_PortGroups != null)) {
                    this.tabletblConfig_VWM_PortGroups.InitVars();
                }
            }
            this.tabletblConfig_VWM_ManagementPlan = ((tblConfig_VWM_ManagementPlanDataTable)(base.Tables["tblConfig_VWM_ManagementPlan"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_VWM_ManagementPlan != null)) {
                    this.tabletblConfig_VWM_ManagementPlan.InitVars();
                }
            }
            this.tabletblConfig_VWM_Subroutine = ((tblConfig_VWM_SubroutineDataTable)(base.Tables["tblConfig_VWM_Subroutine"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_VWM_Subroutine != null)) {
                    this.tabletblConfig_VWM_Subroutine.InitVars();
                }
            }
            this.tabletblConfig_VWM_PromptMembers = ((tblConfig_VWM_PromptMembersDataTable)(base.Tables["tblConfig_VWM_PromptMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_VWM_PromptMembers != null)) {
                    this.tabletblConfig_VWM_PromptMembers.InitVars();
                }
            }
            this.tabletblConfig_VWM_Prompts = ((tblConfig_VWM_PromptsDataTable)(base.Tables["tblConfig_VWM_Prompts"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_VWM_Prompts != null)) {
                    this.tabletblConfig_VWM_Prompts.InitVars();
                }
            }
            this.tabletblConfig_VWM_Rules_RoutingRules = ((tblConfig_VWM_Rules_RoutingRulesDataTable)(base.Tables["tblConfig_VWM_Rules_RoutingRules"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_VWM_Rules_RoutingRules != null)) {
                    this.tabletblConfig_VWM_Rules_RoutingRules.InitVars();
                }
            }
            this.tabletblConfig_VWM_Rules = ((tblConfig_VWM_RulesDataTable)(base.Tables["tblConfig_VWM_Rules"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_VWM_Rules != null)) {
                    this.tabletblConfig_VWM_Rules.InitVars();
                }
            }
            this.tabletblConfig_VWM_Rules_Variables = ((tblConfig_VWM_Rules_VariablesDataTable)(base.Tables["tblConfig_VWM_Rules_Variables"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_VWM_Rules_Variables != null)) {
                    this.tabletblConfig_VWM_Rules_Variables.InitVars();
                }
            }
            this.tabletblConfig_VWM_Variables = ((tblConfig_VWM_VariablesDataTable)(base.Tables["tblConfig_VWM_Variables"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_VWM_Variables != null)) {
                    this.tabletblConfig_VWM_Variables.InitVars();
                }
            }
            this.tabletblConfig_VWM_UPiQ_Settings = ((tblConfig_VWM_UPiQ_SettingsDataTable)(base.Tables["tblConfig_VWM_UPiQ_Settings"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_VWM_UPiQ_Settings != null)) {
                    this.tabletblConfig_VWM_UPiQ_Settings.InitVars();
                }
            }
            this.tabletblConfig_VWM_UPiQ_PositionPromptMapping = ((tblConfig_VWM_UPiQ_PositionPromptMappingDataTable)(base.Tables["tblConfig_VWM_UPiQ_PositionPromptMapping"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_VWM_UPiQ_PositionPromptMapping != null)) {
                    this.tabletblConfig_VWM_UPiQ_PositionPromptMapping.InitVars();
                }
            }
            this.tabletblConfig_PlayList = ((tblConfig_PlayListDataTable)(base.Tables["tblConfig_PlayList"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_PlayList != null)) {
                    this.tabletblConfig_PlayList.InitVars();
                }
            }
            this.tabletblConfig_PlayListComputerMembers = ((tblConfig_PlayListComputerMembersDataTable)(base.Tables["tblConfig_PlayListComputerMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_PlayListComputerMembers != null)) {
                    this.tabletblConfig_PlayListComputerMembers.InitVars();
                }
            }
            this.tabletblConfig_PlayListQueueMembers = ((tblConfig_PlayListQueueMembersDataTable)(base.Tables["tblConfig_PlayListQueueMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_PlayListQueueMembers != null)) {
                    this.tabletblConfig_PlayListQueueMembers.InitVars();
                }
            }
            this.tabletblConfig_PlayListSongMembers = ((tblConfig_PlayListSongMembersDataTable)(base.Tables["tblConfig_PlayListSongMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_PlayListSongMembers != null)) {
                    this.tabletblConfig_PlayListSongMembers.InitVars();
                }
            }
            this.tabletblConfig_Song = ((tblConfig_SongDataTable)(base.Tables["tblConfig_Song"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Song != null)) {
                    this.tabletblConfig_Song.InitVars();
                }
            }
            this.tabletblConfig_HuntGroup = ((tblConfig_HuntGroupDataTable)(base.Tables["tblConfig_HuntGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_HuntGroup != null)) {
                    this.tabletblConfig_HuntGroup.InitVars();
                }
            }
            this.tabletblConfig_HuntGroupMembers = ((tblConfig_HuntGroupMembersDataTable)(base.Tables["tblConfig_HuntGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_HuntGroupMembers != null)) {
                    this.tabletblConfig_HuntGroupMembers.InitVars();
                }
            }
            this.tabletblCCS_Holiday = ((tblCCS_HolidayDataTable)(base.Tables["tblCCS_Holiday"]));
            if ((initTable == true)) {
                if ((this.tabletblCCS_Holiday != null)) {
                    this.tabletblCCS_Holiday.InitVars();
                }
            }
            this.tabletblConfig_VWM_CallbackGlobalProperties = ((tblConfig_VWM_CallbackGlobalPropertiesDataTable)(base.Tables["tblConfig_VWM_CallbackGlobalProperties"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_VWM_CallbackGlobalProperties != null)) {
                    this.tabletblConfig_VWM_CallbackGlobalProperties.InitVars();
                }
            }
            this.tabletblConfig_VWM_DBConnection = ((tblConfig_VWM_DBConnectionDataTable)(base.Tables["tblConfig_VWM_DBConnection"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_VWM_DBConnection != null)) {
                    this.tabletblConfig_VWM_DBConnection.InitVars();
                }
            }
            this.relationtblConfig_Employee_tblConfig_AccountCode_fk_constraint = base.Relations["tblConfig_Employee_tblConfig_AccountCode_fk_constraint"];
            this.relationtblConfig_COR_tblConfig_Agent_fk_constraint = base.Relations["tblConfig_COR_tblConfig_Agent_fk_constraint"];
            this.relationtblConfig_COS_tblConfig_Agent_fk_constraint = base.Relations["tblConfig_COS_tblConfig_Agent_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint"];
            this.relationtblConfig_Agent_tblConfig_Agent_fk_constraint = base.Relations["tblConfig_Agent_tblConfig_Agent_fk_constraint"];
            this.relationtblConfig_Employee_tblConfig_Agent_fk_constraint = base.Relations["tblConfig_Employee_tblConfig_Agent_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint = base.Relations["tblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint"];
            this.relationtblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint = base.Relations["tblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint"];
            this.relationtblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint = base.Relations["tblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint"];
            this.relationtblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint = base.Relations["tblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_Attributes_Chat_Queue_fk_constraint = base.Relations["tblConfig_Queue_tblConfig_Attributes_Chat_Queue_fk_constraint"];
            this.relationtblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue_fk_constraint = base.Relations["tblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue_fk_constraint"];
            this.relationtblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue1_fk_constraint = base.Relations["tblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue1_fk_constraint"];
            this.relationtblConfig_AgentGroup_tblConfig_Attributes_Exchange_AgentGroup_fk_constraint = base.Relations["tblConfig_AgentGroup_tblConfig_Attributes_Exchange_AgentGroup_fk_constraint"];
            this.relationtblConfig_Exchange_Response_tblConfig_Attributes_Exchange_Queue_fk_constraint = base.Relations["tblConfig_Exchange_Response_tblConfig_Attributes_Exchange_Queue_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_Attributes_Exchange_Queue_fk_constraint = base.Relations["tblConfig_Queue_tblConfig_Attributes_Exchange_Queue_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_Attributes_Exchange_Queue1_fk_constraint = base.Relations["tblConfig_Queue_tblConfig_Attributes_Exchange_Queue1_fk_constraint"];
            this.relationtblConfig_Exchange_Response_tblConfig_Attributes_Exchange_Queue1_fk_constraint = base.Relations["tblConfig_Exchange_Response_tblConfig_Attributes_Exchange_Queue1_fk_constraint"];
            this.relationtblConfig_AgentGroup_tblConfig_Attributes_Fax_AgentGroup_fk_constraint = base.Relations["tblConfig_AgentGroup_tblConfig_Attributes_Fax_AgentGroup_fk_constraint"];
            this.relationtblConfig_Exchange_Response_tblConfig_Attributes_Fax_Queue_fk_constraint = base.Relations["tblConfig_Exchange_Response_tblConfig_Attributes_Fax_Queue_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_Attributes_Fax_Queue_fk_constraint = base.Relations["tblConfig_Queue_tblConfig_Attributes_Fax_Queue_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_Attributes_Fax_Queue1_fk_constraint = base.Relations["tblConfig_Queue_tblConfig_Attributes_Fax_Queue1_fk_constraint"];
            this.relationtblConfig_Exchange_Response_tblConfig_Attributes_Fax_Queue1_fk_constraint = base.Relations["tblConfig_Exchange_Response_tblConfig_Attributes_Fax_Queue1_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint = base.Relations["tblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint"];
            this.relationtblConfig_Schedule_tblConfig_Attributes_Mitai_Queue_fk_constraint = base.Relations["tblConfig_Schedule_tblConfig_Attributes_Mitai_Queue_fk_constraint"];
            this.relationtblConfig_QueueControlPlan_tblConfig_Attributes_Mitai_Queue_fk_constraint = base.Relations["tblConfig_QueueControlPlan_tblConfig_Attributes_Mitai_Queue_fk_constraint"];
            this.relationtblConfig_Schedule_tblConfig_Attributes_Mitai_Queue1_fk_constraint = base.Relations["tblConfig_Schedule_tblConfig_Attributes_Mitai_Queue1_fk_constraint"];
            this.relationtblConfig_Employee_tblConfig_Attributes_User_Employee_fk_constraint = base.Relations["tblConfig_Employee_tblConfig_Attributes_User_Employee_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_Attributes_User_Employee_fk_constraint = base.Relations["tblEnterpriseConfig_Site_tblConfig_Attributes_User_Employee_fk_constraint"];
            this.relationtblSecurity_Role_tblConfig_Attributes_User_Employee_fk_constraint = base.Relations["tblSecurity_Role_tblConfig_Attributes_User_Employee_fk_constraint"];
            this.relationtblConfig_DNIS_tblConfig_DNISGroupMembers_fk_constraint = base.Relations["tblConfig_DNIS_tblConfig_DNISGroupMembers_fk_constraint"];
            this.relationtblConfig_DNISGroup_tblConfig_DNISGroupMembers_fk_constraint = base.Relations["tblConfig_DNISGroup_tblConfig_DNISGroupMembers_fk_constraint"];
            this.relationtblConfig_Employee_tblConfig_Employee_fk_constraint = base.Relations["tblConfig_Employee_tblConfig_Employee_fk_constraint"];
            this.relationtblConfig_Employee_tblConfig_EmployeeExtensionMembers_fk_constraint = base.Relations["tblConfig_Employee_tblConfig_EmployeeExtensionMembers_fk_constraint"];
            this.relationtblConfig_Extension_tblConfig_EmployeeExtensionMembers_fk_constraint = base.Relations["tblConfig_Extension_tblConfig_EmployeeExtensionMembers_fk_constraint"];
            this.relationtblConfig_Employee_tblConfig_EmployeeGroupMembers_fk_constraint = base.Relations["tblConfig_Employee_tblConfig_EmployeeGroupMembers_fk_constraint"];
            this.relationtblConfig_EmployeeGroup_tblConfig_EmployeeGroupMembers_fk_constraint = base.Relations["tblConfig_EmployeeGroup_tblConfig_EmployeeGroupMembers_fk_constraint"];
            this.relationtblConfig_VWM_Callflow_tblConfig_Extension_fk_constraint = base.Relations["tblConfig_VWM_Callflow_tblConfig_Extension_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_Extension_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblConfig_Extension_fk_constraint"];
            this.relationtblEnterprise_Computer_tblConfig_Extension_fk_constraint = base.Relations["tblEnterprise_Computer_tblConfig_Extension_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint"];
            this.relationtblConfig_COS_tblConfig_Extension_fk_constraint = base.Relations["tblConfig_COS_tblConfig_Extension_fk_constraint"];
            this.relationtblConfig_Extension_tblConfig_ExtensionGroupMembers_fk_constraint = base.Relations["tblConfig_Extension_tblConfig_ExtensionGroupMembers_fk_constraint"];
            this.relationtblConfig_ExtensionGroup_tblConfig_ExtensionGroupMembers_fk_constraint = base.Relations["tblConfig_ExtensionGroup_tblConfig_ExtensionGroupMembers_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_IQueueAction_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblConfig_IQueueAction_fk_constraint"];
            this.relationtblConfig_IQueueActionGroup_tblConfig_IQueueActionGroupMembers_fk_constraint = base.Relations["tblConfig_IQueueActionGroup_tblConfig_IQueueActionGroupMembers_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_IQueueExitReason_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblConfig_IQueueExitReason_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_IQueueVoiceCallbackQueue_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblConfig_IQueueVoiceCallbackQueue_fk_constraint"];
            this.relationtblConfig_IQueueVoiceCallbackQueueGroup_tblConfig_IQueueVoiceCallbackQueueGroupMembers_fk_constraint = base.Relations["tblConfig_IQueueVoiceCallbackQueueGroup_tblConfig_IQueueVoiceCallbackQueueGroupMembers_fk_constraint"];
            this.relationtblConfig_IQueueWebCallbackQueue_tblConfig_IQueueVoiceCallbackQueueGroupMembers_fk_constraint = base.Relations["tblConfig_IQueueWebCallbackQueue_tblConfig_IQueueVoiceCallbackQueueGroupMembers_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_IQueueWebCallbackQueue_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblConfig_IQueueWebCallbackQueue_fk_constraint"];
            this.relationtblConfig_IQueueVoiceCallbackQueue_tblConfig_IQueueWebCallbackQueueGroupMembers_fk_constraint = base.Relations["tblConfig_IQueueVoiceCallbackQueue_tblConfig_IQueueWebCallbackQueueGroupMembers_fk_constraint"];
            this.relationtblConfig_IQueueWebCallbackQueueGroup_tblConfig_IQueueWebCallbackQueueGroupMembers_fk_constraint = base.Relations["tblConfig_IQueueWebCallbackQueueGroup_tblConfig_IQueueWebCallbackQueueGroupMembers_fk_constraint"];
            this.relationtblConfig_VWM_CallbackPlan_tblConfig_Queue_fk_constraint = base.Relations["tblConfig_VWM_CallbackPlan_tblConfig_Queue_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_Queue_fk_constraint = base.Relations["tblConfig_Queue_tblConfig_Queue_fk_constraint"];
            this.relationtblConfig_Schedule_tblConfig_Queue_fk_constraint = base.Relations["tblConfig_Schedule_tblConfig_Queue_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint"];
            this.relationtblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint = base.Relations["tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint = base.Relations["tblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint = base.Relations["tblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint = base.Relations["tblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint"];
            this.relationtblConfig_QueueControlPlan_tblConfig_QueueControlPlan_DecisionTree_fk_constraint = base.Relations["tblConfig_QueueControlPlan_tblConfig_QueueControlPlan_DecisionTree_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_QueueGroupMembers_fk_constraint = base.Relations["tblConfig_Queue_tblConfig_QueueGroupMembers_fk_constraint"];
            this.relationtblConfig_QueueGroup_tblConfig_QueueGroupMembers_fk_constraint = base.Relations["tblConfig_QueueGroup_tblConfig_QueueGroupMembers_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_QueueSpectrums_fk_constraint = base.Relations["tblConfig_Queue_tblConfig_QueueSpectrums_fk_constraint"];
            this.relationtblConfig_Schedule_ExclusionDaysList_tblConfig_Schedule_fk_constraint = base.Relations["tblConfig_Schedule_ExclusionDaysList_tblConfig_Schedule_fk_constraint"];
            this.relationtblConfig_Schedule_ExclusionDaysList_tblConfig_Schedule_ExclusionDays_fk_constraint = base.Relations["tblConfig_Schedule_ExclusionDaysList_tblConfig_Schedule_ExclusionDays_fk_constraint"];
            this.relationtblConfig_AgentGroup_tblConfig_TeamAgentGroupMembers_fk_constraint = base.Relations["tblConfig_AgentGroup_tblConfig_TeamAgentGroupMembers_fk_constraint"];
            this.relationtblConfig_Team_tblConfig_TeamAgentGroupMembers_fk_constraint = base.Relations["tblConfig_Team_tblConfig_TeamAgentGroupMembers_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_Trunk_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblConfig_Trunk_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_TrunkGroup_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblConfig_TrunkGroup_fk_constraint"];
            this.relationtblConfig_CA_CarrierPlan_tblConfig_TrunkGroup_fk_constraint = base.Relations["tblConfig_CA_CarrierPlan_tblConfig_TrunkGroup_fk_constraint"];
            this.relationtblConfig_Trunk_tblConfig_TrunkGroupMembers_fk_constraint = base.Relations["tblConfig_Trunk_tblConfig_TrunkGroupMembers_fk_constraint"];
            this.relationtblConfig_TrunkGroup_tblConfig_TrunkGroupMembers_fk_constraint = base.Relations["tblConfig_TrunkGroup_tblConfig_TrunkGroupMembers_fk_constraint"];
            this.relationtblConfig_CA_SubscriberPlan_tblConfig_CA_Subscriber_fk_constraint = base.Relations["tblConfig_CA_SubscriberPlan_tblConfig_CA_Subscriber_fk_constraint"];
            this.relationtblConfig_AccountCode_tblConfig_CA_SubscriberAccountCodeMembers_fk_constraint = base.Relations["tblConfig_AccountCode_tblConfig_CA_SubscriberAccountCodeMembers_fk_constraint"];
            this.relationtblConfig_CA_Subscriber_tblConfig_CA_SubscriberAccountCodeMembers_fk_constraint = base.Relations["tblConfig_CA_Subscriber_tblConfig_CA_SubscriberAccountCodeMembers_fk_constraint"];
            this.relationtblConfig_Extension_tblConfig_CA_SubscriberExtensionMembers_fk_constraint = base.Relations["tblConfig_Extension_tblConfig_CA_SubscriberExtensionMembers_fk_constraint"];
            this.relationtblConfig_CA_Subscriber_tblConfig_CA_SubscriberExtensionMembers_fk_constraint = base.Relations["tblConfig_CA_Subscriber_tblConfig_CA_SubscriberExtensionMembers_fk_constraint"];
            this.relationtblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan_fk_constraint = base.Relations["tblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan_fk_constraint"];
            this.relationtblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan1_fk_constraint = base.Relations["tblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan1_fk_constraint"];
            this.relationtblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan2_fk_constraint = base.Relations["tblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan2_fk_constraint"];
            this.relationtblConfig_CA_BillingPeriodOption_tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members_fk_constraint = base.Relations["tblConfig_CA_BillingPeriodOption_tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members_fk_constraint"];
            this.relationtblConfig_CA_SubscriberPlan_tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members_fk_constraint = base.Relations["tblConfig_CA_SubscriberPlan_tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members_fk_constraint"];
            this.relationtblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan_fk_constraint = base.Relations["tblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan_fk_constraint"];
            this.relationtblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan1_fk_constraint = base.Relations["tblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan1_fk_constraint"];
            this.relationtblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan2_fk_constraint = base.Relations["tblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan2_fk_constraint"];
            this.relationtblConfig_CA_CallType_tblConfig_CA_DigitPatterns_fk_constraint = base.Relations["tblConfig_CA_CallType_tblConfig_CA_DigitPatterns_fk_constraint"];
            this.relationtblConfig_CA_DigitPatterns_tblConfig_CA_DigitPatterns_fk_constraint = base.Relations["tblConfig_CA_DigitPatterns_tblConfig_CA_DigitPatterns_fk_constraint"];
            this.relationtblConfig_CA_Rate_tblConfig_CA_DigitPatterns_fk_constraint = base.Relations["tblConfig_CA_Rate_tblConfig_CA_DigitPatterns_fk_constraint"];
            this.relationtblConfig_CA_Rate_tblConfig_CA_DigitPatterns_SubscriberRate_Members_fk_constraint = base.Relations["tblConfig_CA_Rate_tblConfig_CA_DigitPatterns_SubscriberRate_Members_fk_constraint"];
            this.relationtblConfig_CA_SubscriberPlan_tblConfig_CA_DigitPatterns_SubscriberRate_Members_fk_constraint = base.Relations["tblConfig_CA_SubscriberPlan_tblConfig_CA_DigitPatterns_SubscriberRate_Members_fk_constraint"];
            this.relationtblCCS_Recurrence_tblConfig_CA_ChargeBand_fk_constraint = base.Relations["tblCCS_Recurrence_tblConfig_CA_ChargeBand_fk_constraint"];
            this.relationtblConfig_CA_Rate_tblConfig_CA_ChargeBand_fk_constraint = base.Relations["tblConfig_CA_Rate_tblConfig_CA_ChargeBand_fk_constraint"];
            this.relationtblConfig_CA_SubscriberGroup_tblConfig_CA_SubscriberGroup_Members_fk_constraint = base.Relations["tblConfig_CA_SubscriberGroup_tblConfig_CA_SubscriberGroup_Members_fk_constraint"];
            this.relationtblConfig_CA_Subscriber_tblConfig_CA_SubscriberGroup_Members_fk_constraint = base.Relations["tblConfig_CA_Subscriber_tblConfig_CA_SubscriberGroup_Members_fk_constraint"];
            this.relationtblConfig_Schedule_tblEnterpriseConfig_Enterprise_fk_constraint = base.Relations["tblConfig_Schedule_tblEnterpriseConfig_Enterprise_fk_constraint"];
            this.relationtblConfig_VWM_CallbackGlobalProperties_tblEnterpriseConfig_Enterprise_fk_constraint = base.Relations["tblConfig_VWM_CallbackGlobalProperties_tblEnterpriseConfig_Enterprise_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Enterprise_fk_constraint = base.Relations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Enterprise_fk_constraint"];
            this.relationtblSecurity_Role_tblEnterpriseConfig_Enterprise_fk_constraint = base.Relations["tblSecurity_Role_tblEnterpriseConfig_Enterprise_fk_constraint"];
            this.relationtblLookup_AuditCalls_tblEnterpriseConfig_Node_fk_constraint = base.Relations["tblLookup_AuditCalls_tblEnterpriseConfig_Node_fk_constraint"];
            this.relationtblLookup_AuditCalls_tblEnterpriseConfig_Node1_fk_constraint = base.Relations["tblLookup_AuditCalls_tblEnterpriseConfig_Node1_fk_constraint"];
            this.relationtblLookup_AuditCalls_tblEnterpriseConfig_Node2_fk_constraint = base.Relations["tblLookup_AuditCalls_tblEnterpriseConfig_Node2_fk_constraint"];
            this.relationtblLookup_NodeType_tblEnterpriseConfig_Node_fk_constraint = base.Relations["tblLookup_NodeType_tblEnterpriseConfig_Node_fk_constraint"];
            this.relationtblEnterprise_ClusterName_tblEnterpriseConfig_Node_fk_constraint = base.Relations["tblEnterprise_ClusterName_tblEnterpriseConfig_Node_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_AlarmRules_tblEnterpriseConfig_Node_fk_constraint = base.Relations["tblEnterpriseConfig_Node_AlarmRules_tblEnterpriseConfig_Node_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint = base.Relations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint"];
            this.relationtblConfig_Schedule_tblEnterpriseConfig_Node_AlarmRules_fk_constraint = base.Relations["tblConfig_Schedule_tblEnterpriseConfig_Node_AlarmRules_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint"];
            this.relationtblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint = base.Relations["tblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_iQueue_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_iQueue_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_constraint"];
            this.relationtblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint = base.Relations["tblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Callator5000_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Callator5000_fk_constraint"];
            this.relationtblSmtpServers_tblEnterpriseConfig_Site_fk_constraint = base.Relations["tblSmtpServers_tblEnterpriseConfig_Site_fk_constraint"];
            this.relationtblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint = base.Relations["tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constraint = base.Relations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constraint"];
            this.relationtblConfig_AccountCode_tblConfig_AccountCodeGroupMembers_fk_constraint = base.Relations["tblConfig_AccountCode_tblConfig_AccountCodeGroupMembers_fk_constraint"];
            this.relationtblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers_fk_constraint = base.Relations["tblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers_fk_constraint"];
            this.relationtblConfig_Attributes_User_Employee_tblContact_MailAddress_fk_constraint = base.Relations["tblConfig_Attributes_User_Employee_tblContact_MailAddress_fk_constraint"];
            this.relationtblContact_MailAddress_tblContact_MailGroupMembers_fk_constraint = base.Relations["tblContact_MailAddress_tblContact_MailGroupMembers_fk_constraint"];
            this.relationtblContact_MailGroup_tblContact_MailGroupMembers_fk_constraint = base.Relations["tblContact_MailGroup_tblContact_MailGroupMembers_fk_constraint"];
            this.relationtblConfig_Attributes_User_Employee_tblContact_MailGroup_fk_constraint = base.Relations["tblConfig_Attributes_User_Employee_tblContact_MailGroup_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_COS_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblConfig_COS_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_COR_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblConfig_COR_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_SystemOptions_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblConfig_SystemOptions_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_SMDROptions_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblConfig_SMDROptions_fk_constraint"];
            this.relationtblConfig_Employee_tblCCS_EmployeeSchedulingProfile_fk_constraint = base.Relations["tblConfig_Employee_tblCCS_EmployeeSchedulingProfile_fk_constraint"];
            this.relationtblConfig_Employee_tblCCS_EmployeePayroll_fk_constraint = base.Relations["tblConfig_Employee_tblCCS_EmployeePayroll_fk_constraint"];
            this.relationtblCCS_Schedule_tblCCS_ScheduleEmployeeRelation_fk_constraint = base.Relations["tblCCS_Schedule_tblCCS_ScheduleEmployeeRelation_fk_constraint"];
            this.relationtblConfig_Employee_tblCCS_ScheduleEmployeeRelation_fk_constraint = base.Relations["tblConfig_Employee_tblCCS_ScheduleEmployeeRelation_fk_constraint"];
            this.relationtblConfig_DNDReasonCode_tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_fk_constraint = base.Relations["tblConfig_DNDReasonCode_tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_fk_constraint"];
            this.relationtblConfig_MakeBusyReasonCode_tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_fk_constraint = base.Relations["tblConfig_MakeBusyReasonCode_tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_Attributes_OCSFrontEnd_tblEnterpriseConfig_Node_Attributes_OCSMediation_fk_constraint = base.Relations["tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_tblEnterpriseConfig_Node_Attributes_OCSMediation_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_Attributes_OCS_Queue_fk_constraint = base.Relations["tblConfig_Queue_tblConfig_Attributes_OCS_Queue_fk_constraint"];
            this.relationtblConfig_Employee_tblConfig_Attributes_OCS_Employee_fk_constraint = base.Relations["tblConfig_Employee_tblConfig_Attributes_OCS_Employee_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_Attributes_OCSFrontEnd_tblConfig_MusicOnHold_fk_constraint = base.Relations["tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_tblConfig_MusicOnHold_fk_constraint"];
            this.relationtblConfig_Attributes_User_Employee_tblConfig_Attributes_User_Preferences_fk_constraint = base.Relations["tblConfig_Attributes_User_Employee_tblConfig_Attributes_User_Preferences_fk_constraint"];
            this.relationtblConfig_Country_tblConfig_CountryPrefix_fk_constraint = base.Relations["tblConfig_Country_tblConfig_CountryPrefix_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan1_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan1_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan2_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan2_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan3_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan3_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan4_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan4_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan5_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan5_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan6_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan6_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan7_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan7_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan8_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan8_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan9_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan9_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan10_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan10_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan11_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan11_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan12_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan12_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan13_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan13_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan14_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan14_fk_constraint"];
            this.relationtblConfig_Schedule_tblConfig_VWM_CallbackPlan_fk_constraint = base.Relations["tblConfig_Schedule_tblConfig_VWM_CallbackPlan_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan15_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_CallbackPlan15_fk_constraint"];
            this.relationtblConfig_VWM_Callflow_tblConfig_VWM_PortGroups_fk_constraint = base.Relations["tblConfig_VWM_Callflow_tblConfig_VWM_PortGroups_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan1_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan1_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan2_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan2_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan3_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan3_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan4_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan4_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan5_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan5_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan6_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan6_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan7_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan7_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan8_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan8_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan9_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan9_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan10_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan10_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan11_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan11_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan12_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan12_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan13_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan13_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan14_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan14_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan15_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan15_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan16_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan16_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan17_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan17_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan18_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan18_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan19_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan19_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan20_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_ManagementPlan20_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_PromptMembers_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_PromptMembers_fk_constraint"];
            this.relationtblConfig_VWM_Rules_tblConfig_VWM_Rules_RoutingRules_fk_constraint = base.Relations["tblConfig_VWM_Rules_tblConfig_VWM_Rules_RoutingRules_fk_constraint"];
            this.relationtblConfig_VWM_Variables_tblConfig_VWM_Rules_Variables_fk_constraint = base.Relations["tblConfig_VWM_Variables_tblConfig_VWM_Rules_Variables_fk_constraint"];
            this.relationtblConfig_VWM_Rules_tblConfig_VWM_Rules_Variables_fk_constraint = base.Relations["tblConfig_VWM_Rules_tblConfig_VWM_Rules_Variables_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_VWM_UPiQ_Settings_fk_constraint = base.Relations["tblConfig_Queue_tblConfig_VWM_UPiQ_Settings_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_VWM_UPiQ_Settings_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_VWM_UPiQ_Settings_fk_constraint"];
            this.relationtblEnterprise_Computer_tblConfig_VWM_UPiQ_Settings_fk_constraint = base.Relations["tblEnterprise_Computer_tblConfig_VWM_UPiQ_Settings_fk_constraint"];
            this.relationtblConfig_VWM_UPiQ_Settings_tblConfig_VWM_UPiQ_PositionPromptMapping_fk_constraint = base.Relations["tblConfig_VWM_UPiQ_Settings_tblConfig_VWM_UPiQ_PositionPromptMapping_fk_constraint"];
            this.relationtblEnterprise_Computer_tblConfig_PlayListComputerMembers_fk_constraint = base.Relations["tblEnterprise_Computer_tblConfig_PlayListComputerMembers_fk_constraint"];
            this.relationtblConfig_PlayList_tblConfig_PlayListComputerMembers_fk_constraint = base.Relations["tblConfig_PlayList_tblConfig_PlayListComputerMembers_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_PlayListQueueMembers_fk_constraint = base.Relations["tblConfig_Queue_tblConfig_PlayListQueueMembers_fk_constraint"];
            this.relationtblConfig_PlayList_tblConfig_PlayListQueueMembers_fk_constraint = base.Relations["tblConfig_PlayList_tblConfig_PlayListQueueMembers_fk_constraint"];
            this.relationtblConfig_PlayList_tblConfig_PlayListSongMembers_fk_constraint = base.Relations["tblConfig_PlayList_tblConfig_PlayListSongMembers_fk_constraint"];
            this.relationtblConfig_Song_tblConfig_PlayListSongMembers_fk_constraint = base.Relations["tblConfig_Song_tblConfig_PlayListSongMembers_fk_constraint"];
            this.relationtblConfig_VWM_Prompts_tblConfig_PlayListSongMembers_fk_constraint = base.Relations["tblConfig_VWM_Prompts_tblConfig_PlayListSongMembers_fk_constraint"];
            this.relationtblConfig_COS_tblConfig_HuntGroup_fk_constraint = base.Relations["tblConfig_COS_tblConfig_HuntGroup_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_HuntGroup_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblConfig_HuntGroup_fk_constraint"];
            this.relationtblConfig_VWM_Callflow_tblConfig_HuntGroup_fk_constraint = base.Relations["tblConfig_VWM_Callflow_tblConfig_HuntGroup_fk_constraint"];
            this.relationtblConfig_COS_tblConfig_HuntGroup1_fk_constraint = base.Relations["tblConfig_COS_tblConfig_HuntGroup1_fk_constraint"];
            this.relationtblConfig_Extension_tblConfig_HuntGroupMembers_fk_constraint = base.Relations["tblConfig_Extension_tblConfig_HuntGroupMembers_fk_constraint"];
            this.relationtblConfig_HuntGroup_tblConfig_HuntGroupMembers_fk_constraint = base.Relations["tblConfig_HuntGroup_tblConfig_HuntGroupMembers_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_VWM_CallbackGlobalProperties_fk_constraint = base.Relations["tblConfig_Queue_tblConfig_VWM_CallbackGlobalProperties_fk_constraint"];
            this.relationtblConfig_VWM_CallbackPlan_tblConfig_VWM_CallbackGlobalProperties_fk_constraint = base.Relations["tblConfig_VWM_CallbackPlan_tblConfig_VWM_CallbackGlobalProperties_fk_constraint"];
        }
    }
}
#pragma warning restore 1591
