namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        private tblConfig_AccountCodeDataTable tabletblConfig_AccountCode;
        
        private tblConfig_AgentDataTable tabletblConfig_Agent;
        
        private tblConfig_AgentGroupDataTable tabletblConfig_AgentGroup;
        
        private tblConfig_AgentGroupMembersDataTable tabletblConfig_AgentGroupMembers;
        
        private tblConfig_ANIDataTable tabletblConfig_ANI;
        
        private tblConfig_Attributes_6150_EmployeeDataTable tabletblConfig_Attributes_6150_Employee;
        
        private tblConfig_Attributes_Chat_QueueDataTable tabletblConfig_Attributes_Chat_Queue;
        
        private tblConfig_Attributes_Exchange_AgentGroupDataTable tabletblConfig_Attributes_Exchange_AgentGroup;
        
        private tblConfig_Attributes_Exchange_QueueDataTable tabletblConfig_Attributes_Exchange_Queue;
        
        private tblConfig_Attributes_OpenMedia_QueueDataTable tabletblConfig_Attributes_OpenMedia_Queue;
        
        private tblConfig_Attributes_SMS_AgentGroupDataTable tabletblConfig_Attributes_SMS_AgentGroup;
        
        private tblConfig_Attributes_SMS_QueueDataTable tabletblConfig_Attributes_SMS_Queue;
        
        private tblConfig_Attributes_Mitai_QueueDataTable tabletblConfig_Attributes_Mitai_Queue;
        
        private tblConfig_Attributes_User_EmployeeDataTable tabletblConfig_Attributes_User_Employee;
        
        private tblConfig_DNISDataTable tabletblConfig_DNIS;
        
        private tblConfig_DNISGroupDataTable tabletblConfig_DNISGroup;
        
        private tblConfig_DNISGroupMembersDataTable tabletblConfig_DNISGroupMembers;
        
        private tblConfig_EmployeeDataTable tabletblConfig_Employee;
        
        private tblConfig_EmployeeExtensionMembersDataTable tabletblConfig_EmployeeExtensionMembers;
        
        private tblConfig_EmployeeGroupDataTable tabletblConfig_EmployeeGroup;
        
        private tblConfig_EmployeeGroupMembersDataTable tabletblConfig_EmployeeGroupMembers;
        
        private tblConfig_Exchange_ResponseDataTable tabletblConfig_Exchange_Response;
        
        private tblConfig_ExtensionDataTable tabletblConfig_Extension;
        
        private tblConfig_ExtensionGroupDataTable tabletblConfig_ExtensionGroup;
        
        private tblConfig_ExtensionGroupMembersDataTable tabletblConfig_ExtensionGroupMembers;
        
        private tblConfig_GatewayMediaServerDataTable tabletblConfig_GatewayMediaServer;
        
        private tblConfig_IQueueActionDataTable tabletblConfig_IQueueAction;
        
        private tblConfig_IQueueActionGroupDataTable tabletblConfig_IQueueActionGroup;
        
        private tblConfig_IQueueActionGroupMembersDataTable tabletblConfig_IQueueActionGroupMembers;
        
        private tblConfig_IQueueExitReasonDataTable tabletblConfig_IQueueExitReason;
        
        private tblConfig_IQueueVoiceCallbackQueueDataTable tabletblConfig_IQueueVoiceCallbackQueue;
        
        private tblConfig_IQueueVoiceCallbackQueueGroupDataTable tabletblConfig_IQueueVoiceCallbackQueueGroup;
        
        private tblConfig_IQueueVoiceCallbackQueueGroupMembersDataTable tabletblConfig_IQueueVoiceCallbackQueueGroupMembers;
        
        private tblConfig_IQueueWebCallbackQueueDataTable tabletblConfig_IQueueWebCallbackQueue;
        
        private tblConfig_IQueueWebCallbackQueueGroupDataTable tabletblConfig_IQueueWebCallbackQueueGroup;
        
        private tblConfig_IQueueWebCallbackQueueGroupMembersDataTable tabletblConfig_IQueueWebCallbackQueueGroupMembers;
        
        private tblConfig_MakeBusyReasonCodeDataTable tabletblConfig_MakeBusyReasonCode;
        
        private tblConfig_QueueDataTable tabletblConfig_Queue;
        
        private tblConfig_RingGroupPropertiesDataTable tabletblConfig_RingGroupProperties;
        
        private tblConfig_QueueAgentGroupMembersDataTable tabletblConfig_QueueAgentGroupMembers;
        
        private tblConfig_QueueControlPlanDataTable tabletblConfig_QueueControlPlan;
        
        private tblConfig_QueueControlPlan_DecisionTreeDataTable tabletblConfig_QueueControlPlan_DecisionTree;
        
        private tblConfig_QueueGroupDataTable tabletblConfig_QueueGroup;
        
        private tblConfig_QueueGroupMembersDataTable tabletblConfig_QueueGroupMembers;
        
        private tblConfig_QueueSpectrumsDataTable tabletblConfig_QueueSpectrums;
        
        private tblConfig_ScheduleDataTable tabletblConfig_Schedule;
        
        private tblConfig_Schedule_ExclusionDaysDataTable tabletblConfig_Schedule_ExclusionDays;
        
        private tblConfig_Schedule_ExclusionDaysListDataTable tabletblConfig_Schedule_ExclusionDaysList;
        
        private tblConfig_TeamDataTable tabletblConfig_Team;
        
        private tblConfig_TeamAgentGroupMembersDataTable tabletblConfig_TeamAgentGroupMembers;
        
        private tblConfig_TrunkDataTable tabletblConfig_Trunk;
        
        private tblConfig_TrunkGroupDataTable tabletblConfig_TrunkGroup;
        
        private tblConfig_TrunkGroupMembersDataTable tabletblConfig_TrunkGroupMembers;
        
        private tblConfig_CA_SubscriberDataTable tabletblConfig_CA_Subscriber;
        
        private tblConfig_CA_SubscriberAccountCodeMembersDataTable tabletblConfig_CA_SubscriberAccountCodeMembers;
        
        private tblConfig_CA_SubscriberExtensionMembersDataTable tabletblConfig_CA_SubscriberExtensionMembers;
        
        private tblConfig_CA_SubscriberGroupDataTable tabletblConfig_CA_SubscriberGroup;
        
        private tblConfig_CA_SubscriberPlanDataTable tabletblConfig_CA_SubscriberPlan;
        
        private tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersDataTable tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members;
        
        private tblConfig_CA_SubscriberPlanDNISRatesDataTable tabletblConfig_CA_SubscriberPlanDNISRates;
        
        private tblConfig_CA_BillingPeriodOptionDataTable tabletblConfig_CA_BillingPeriodOption;
        
        private tblConfig_CA_CallTypeDataTable tabletblConfig_CA_CallType;
        
        private tblConfig_CA_CarrierPlanDataTable tabletblConfig_CA_CarrierPlan;
         
        private tblConfig_CA_CarrierPlanDNISRatesDataTable tabletblConfig_CA_CarrierPlanDNISRates;
        
        private tblConfig_CA_DigitPatternsDataTable tabletblConfig_CA_DigitPatterns;

        private tblConfig_DNDReasonCodeDataTable tabletblConfig_DNDReasonCode;

        private tblConfig_CA_DigitPatterns_SubscriberRate_MembersDataTable tabletblConfig_CA_DigitPatterns_SubscriberRate_Members;
        
        private tblConfig_CA_PhoneNumberGroupDataTable tabletblConfig_CA_PhoneNumberGroup;
        
        private tblConfig_CA_PhoneNumberGroupMembersDataTable tabletblConfig_CA_PhoneNumberGroupMembers;
        
        private tblConfig_CA_RateDataTable tabletblConfig_CA_Rate;
        
        private tblConfig_CA_ChargeBandDataTable tabletblConfig_CA_ChargeBand;
        
        private tblCCS_RecurrenceDataTable tabletblCCS_Recurrence;
        
        private tblConfig_CA_SubscriberGroup_MembersDataTable tabletblConfig_CA_SubscriberGroup_Members;
        
        private tblConfig_QueueAnnouncementDataTable tabletblConfig_QueueAnnouncement;
        
        private tblConfig_RecordedAnnouncementDataTable tabletblConfig_RecordedAnnouncement;
        
        private tblConfig_QueueAnnouncement_RecordedAnnouncementDataTable tabletblConfig_QueueAnnouncement_RecordedAnnouncement;
        
        private tblEnterprise_ClusterNameDataTable tabletblEnterprise_ClusterName;
        
        private tblEnterprise_ComputerDataTable tabletblEnterprise_Computer;
        
        private tblEnterpriseConfig_EnterpriseDataTable tabletblEnterpriseConfig_Enterprise;
        
        private tblEnterpriseConfig_NodeDataTable tabletblEnterpriseConfig_Node;
        
        private tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI;
        
        private tblEnterpriseConfig_Node_Attributes_ExchangeDataTable tabletblEnterpriseConfig_Node_Attributes_Exchange;
        
        private tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerDataTable tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer;
        
        private tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerDataTable tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer;
        
        private tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerDataTable tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer;
        
        private tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerDataTable tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer;
        private tblConfig_SmsProviderDataTable tabletblConfig_SmsProvider;
        private tblEnterpriseConfig_Node_Attributes_SX200DataTable tabletblEnterpriseConfig_Node_Attributes_SX200;
        
        private tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable tabletblEnterpriseConfig_Node_Attributes_SX2000ACD;
        
        private tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI;
        
        private tblEnterpriseConfig_Node_Attributes_SX2000UCDDataTable tabletblEnterpriseConfig_Node_Attributes_SX2000UCD;
        
        private tblEnterpriseConfig_Node_Attributes_SX200RTDataTable tabletblEnterpriseConfig_Node_Attributes_SX200RT;
        
        private tblEnterpriseConfig_Node_Attributes_Callator5000DataTable tabletblEnterpriseConfig_Node_Attributes_Callator5000;
        
        private tblEnterpriseConfig_SiteDataTable tabletblEnterpriseConfig_Site;
        
        private tblEnterpriseConfig_Site_PriorityDataTable tabletblEnterpriseConfig_Site_Priority;
        
        private tblEnterpriseConfig_Site_SpeechDataTable tabletblEnterpriseConfig_Site_Speech;
        
        private tblEnterpriseConfig_Site_TTSVoiceDataTable tabletblEnterpriseConfig_Site_TTSVoice;
        
        private tblLookup_AuditCallsDataTable tabletblLookup_AuditCalls;
        
        private tblLookup_CountryDataTable tabletblLookup_Country;
        
        private tblLookup_NodeTypeDataTable tabletblLookup_NodeType;
        
        private tblLookup_TimeIntervalDataTable tabletblLookup_TimeInterval;
        
        private tblSmtpServersDataTable tabletblSmtpServers;
        
        private tblConfig_AccountCodeGroupDataTable tabletblConfig_AccountCodeGroup;
        
        private tblConfig_AccountCodeGroupMembersDataTable tabletblConfig_AccountCodeGroupMembers;
        
        private tblConfig_ContactDataTable tabletblConfig_Contact;
        
        private tblConfig_ContactGroupMembersDataTable tabletblConfig_ContactGroupMembers;
        
        private tblConfig_ContactGroupDataTable tabletblConfig_ContactGroup;
        
        private tblConfig_COSDataTable tabletblConfig_COS;
        
        private tblConfig_CORDataTable tabletblConfig_COR;
        
        private tblConfig_SystemOptionsDataTable tabletblConfig_SystemOptions;
        
        private tblConfig_SMDROptionsDataTable tabletblConfig_SMDROptions;           

        private tblConfig_DeleteTrackingDataTable tabletblConfig_DeleteTracking;

        private tblCCS_ScheduleDataTable tabletblCCS_Schedule;
        
        private tblCCS_EmployeeSchedulingProfileDataTable tabletblCCS_EmployeeSchedulingProfile;

        private tblCCS_EmployeePayrollDataTable tabletblCCS_EmployeePayroll;

        private tblCCS_ScheduleEmployeeRelationDataTable tabletblCCS_ScheduleEmployeeRelation;

        private tblSecurity_RoleDataTable tabletblSecurity_Role;

        private tblConfig_QueueCondition_DecisionTreeDataTable tabletblConfig_QueueCondition_DecisionTree;

        private tblConfig_Attributes_User_PreferencesDataTable tabletblConfig_Attributes_User_Preferences;

        private tblConfig_CountryDataTable tabletblConfig_Country;

        private tblConfig_CountryPrefixDataTable tabletblConfig_CountryPrefix;

        private tblConfig_VWM_CallflowDataTable tabletblConfig_VWM_Callflow;

        private tblConfig_VWM_PortGroupsDataTable tabletblConfig_VWM_PortGroups;

        private tblConfig_VWM_SubroutineDataTable tabletblConfig_VWM_Subroutine;

        private tblConfig_VWM_PromptMembersDataTable tabletblConfig_VWM_PromptMembers;

        private tblConfig_VWM_PromptsDataTable tabletblConfig_VWM_Prompts;

        private tblConfig_VWM_Rules_RoutingRulesDataTable tabletblConfig_VWM_Rules_RoutingRules;

        private tblConfig_VWM_RulesDataTable tabletblConfig_VWM_Rules;

        private tblConfig_VWM_Rules_VariablesDataTable tabletblConfig_VWM_Rules_Variables;

        private tblConfig_VWM_VariablesDataTable tabletblConfig_VWM_Variables;

        private tblConfig_PlayListDataTable tabletblConfig_PlayList;

        private tblConfig_PlayListComputerMembersDataTable tabletblConfig_PlayListComputerMembers;

        private tblConfig_PlayListQueueMembersDataTable tabletblConfig_PlayListQueueMembers;

        private tblConfig_PlayListSongMembersDataTable tabletblConfig_PlayListSongMembers;

        private tblConfig_SongDataTable tabletblConfig_Song;

        private tblConfig_HuntGroupDataTable tabletblConfig_HuntGroup;

        private tblConfig_HuntGroupMembersDataTable tabletblConfig_HuntGroupMembers;
        
        private tblCCS_HolidayDataTable tabletblCCS_Holiday;

        private tblConfig_VWM_CallbackGlobalPropertiesDataTable tabletblConfig_VWM_CallbackGlobalProperties;

        private tblConfig_VWM_DBConnectionDataTable tabletblConfig_VWM_DBConnection;

        private ApplicationConfigurationSettingsDataTable tableApplicationConfigurationSettings;

        private tblConfig_VWM_ConditionBranchesDataTable tabletblConfig_VWM_ConditionBranches;

        private tblConfig_VWM_CallflowSubroutineMembersDataTable tabletblConfig_VWM_CallflowSubroutineMembers;

        private tblConfig_WorkLoadDataTable tabletblConfig_WorkLoad;

        private tblConfig_WorkLoadMediaTypeDataTable tabletblConfig_WorkLoadMediaType;

        private tblEnterpriseConfig_NodeMembersDataTable tabletblEnterpriseConfig_NodeMembers;

        private tblEnterpriseConfig_EndpointDataTable tabletblEnterpriseConfig_Endpoint;

        private tblEnterpriseConfig_SIPEndpointDataTable tabletblEnterpriseConfig_SIPEndpoint;

        private tblConfig_AgentPreannounceDataTable tabletblConfig_AgentPreannounce;

        private tblEnterpriseConfig_Node_Attributes_SIPDataTable tabletblEnterpriseConfig_Node_Attributes_SIP;

        private tblEnterprise_GatewayDataTable tabletblEnterprise_Gateway;

        private tblConfig_WarningReasonDataTable tabletblConfig_WarningReason;

        private tblConfig_ScoringStopTermDataTable tabletblConfig_ScoringStopTerm;

        private tblConfig_AlarmConfigDataTable tabletblConfig_AlarmConfig;

        private tblConfig_AlarmConfigItemsDataTable tabletblConfig_AlarmConfigItems;

        private tblConfig_AlarmSharingDataTable tabletblConfig_AlarmSharing;

        private tblConfig_AlarmStatusDataTable tabletblConfig_AlarmStatus;

        private tblLookup_AlarmFieldsByDeviceTypeDataTable tabletblLookup_AlarmFieldsByDeviceType;

        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblConfig_AccountCode_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Employee_tblConfig_AccountCode_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_COR_tblConfig_Agent_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_COS_tblConfig_Agent_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Agent_tblConfig_Agent_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Employee_tblConfig_Agent_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblConfig_AgentGroup_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblConfig_ANI_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Queue_tblConfig_Attributes_Chat_Queue_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue1_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_AgentGroup_tblConfig_Attributes_Exchange_AgentGroup_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Queue_tblConfig_Attributes_Exchange_Queue_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Queue_tblConfig_Attributes_OpenMedia_Queue_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_AgentGroup_tblConfig_Attributes_SMS_AgentGroup_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Exchange_Response_tblConfig_Attributes_SMS_Queue_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Queue_tblConfig_Attributes_SMS_Queue_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Exchange_Response_tblConfig_Attributes_SMS_Queue1_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Schedule_tblConfig_Attributes_Mitai_Queue_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_QueueControlPlan_tblConfig_Attributes_Mitai_Queue_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Schedule_tblConfig_Attributes_Mitai_Queue1_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Employee_tblConfig_Attributes_User_Employee_fk_constraint;
        private global::System.Data.DataRelation relationtblSecurity_Role_tblConfig_Attributes_User_Employee_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblConfig_DNISGroup_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_DNIS_tblConfig_DNISGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_DNISGroup_tblConfig_DNISGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_WorkLoad_tblConfig_Employee_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Employee_tblConfig_Employee_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Employee_tblConfig_EmployeeExtensionMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Extension_tblConfig_EmployeeExtensionMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblConfig_EmployeeGroup_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Employee_tblConfig_EmployeeGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_EmployeeGroup_tblConfig_EmployeeGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_COS_tblConfig_Extension_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterprise_Computer_tblConfig_Extension_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblConfig_Extension_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_VWM_Callflow_tblConfig_Extension_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblConfig_ExtensionGroup_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Extension_tblConfig_ExtensionGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_ExtensionGroup_tblConfig_ExtensionGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblConfig_IQueueAction_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_IQueueActionGroup_tblConfig_IQueueActionGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblConfig_IQueueExitReason_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblConfig_IQueueVoiceCallbackQueue_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_IQueueVoiceCallbackQueueGroup_tblConfig_IQueueVoiceCallbackQueueGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_IQueueWebCallbackQueue_tblConfig_IQueueVoiceCallbackQueueGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblConfig_IQueueWebCallbackQueue_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_IQueueVoiceCallbackQueue_tblConfig_IQueueWebCallbackQueueGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_IQueueWebCallbackQueueGroup_tblConfig_IQueueWebCallbackQueueGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblConfig_MakeBusyReasonCode_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Schedule_tblConfig_Queue_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_VWM_Callflow_tblConfig_Queue_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_VWM_Subroutine_tblConfig_Queue_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_PlayList_tblConfig_Queue_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_VWM_Callflow_tblConfig_Queue1_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Queue_tblConfig_Queue_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Queue_tblConfig_RingGroupProperties_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Extension_tblConfig_QueueAgentGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblConfig_QueueControlPlan_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_QueueControlPlan_tblConfig_QueueControlPlan_DecisionTree_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblConfig_QueueGroup_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Queue_tblConfig_QueueGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_QueueGroup_tblConfig_QueueGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Queue_tblConfig_QueueSpectrums_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Schedule_ExclusionDaysList_tblConfig_Schedule_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblConfig_Schedule_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Schedule_ExclusionDaysList_tblConfig_Schedule_ExclusionDays_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblConfig_Team_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_AgentGroup_tblConfig_TeamAgentGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Team_tblConfig_TeamAgentGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblConfig_Trunk_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblConfig_Trunk_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_CA_CarrierPlan_tblConfig_TrunkGroup_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblConfig_TrunkGroup_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblConfig_TrunkGroup_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Trunk_tblConfig_TrunkGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_TrunkGroup_tblConfig_TrunkGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_CA_SubscriberPlan_tblConfig_CA_Subscriber_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_AccountCode_tblConfig_CA_SubscriberAccountCodeMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_CA_Subscriber_tblConfig_CA_SubscriberAccountCodeMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Extension_tblConfig_CA_SubscriberExtensionMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_CA_Subscriber_tblConfig_CA_SubscriberExtensionMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan1_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan2_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_CA_BillingPeriodOption_tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_CA_SubscriberPlan_tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan1_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan2_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_CA_CallType_tblConfig_CA_DigitPatterns_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_CA_DigitPatterns_tblConfig_CA_DigitPatterns_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_CA_Rate_tblConfig_CA_DigitPatterns_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblConfig_DNDReasonCode_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_CA_SubscriberPlan_tblConfig_CA_DigitPatterns_SubscriberRate_Members_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_CA_Rate_tblConfig_CA_DigitPatterns_SubscriberRate_Members_fk_constraint;
        private global::System.Data.DataRelation relationtblCCS_Recurrence_tblConfig_CA_ChargeBand_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_CA_Rate_tblConfig_CA_ChargeBand_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_CA_SubscriberGroup_tblConfig_CA_SubscriberGroup_Members_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_CA_Subscriber_tblConfig_CA_SubscriberGroup_Members_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_QueueAnnouncement_tblConfig_QueueAnnouncement_RecordedAnnouncement_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_RecordedAnnouncement_tblConfig_QueueAnnouncement_RecordedAnnouncement_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Schedule_tblEnterpriseConfig_Enterprise_fk_constraint;
        private global::System.Data.DataRelation relationtblSecurity_Role_tblEnterpriseConfig_Enterprise_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Enterprise_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterprise_ClusterName_tblEnterpriseConfig_Node_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint;
        private global::System.Data.DataRelation relationtblLookup_AuditCalls_tblEnterpriseConfig_Node_fk_constraint;
        private global::System.Data.DataRelation relationtblLookup_AuditCalls_tblEnterpriseConfig_Node1_fk_constraint;
        private global::System.Data.DataRelation relationtblLookup_AuditCalls_tblEnterpriseConfig_Node2_fk_constraint;
        private global::System.Data.DataRelation relationtblLookup_NodeType_tblEnterpriseConfig_Node_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_PlayList_tblEnterpriseConfig_Node_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Schedule_tblEnterpriseConfig_Node_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint;
        private global::System.Data.DataRelation relationtblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_constraint;
        private global::System.Data.DataRelation relationtblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Callator5000_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_VWM_CallbackGlobalProperties_tblEnterpriseConfig_Site_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterprise_Computer_tblEnterpriseConfig_Site_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Speech_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Site_TTSVoice_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblConfig_AccountCodeGroup_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_AccountCode_tblConfig_AccountCodeGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Attributes_User_Employee_tblConfig_Contact_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Employee_tblConfig_ContactGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Contact_tblConfig_ContactGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_ContactGroup_tblConfig_ContactGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblConfig_ContactGroup_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblConfig_COS_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblConfig_COR_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblConfig_SystemOptions_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblConfig_SMDROptions_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_QueueGroup_tblCCS_Schedule_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Employee_tblCCS_EmployeeSchedulingProfile_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Employee_tblCCS_EmployeePayroll_fk_constraint;
        private global::System.Data.DataRelation relationtblCCS_Schedule_tblCCS_ScheduleEmployeeRelation_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Employee_tblCCS_ScheduleEmployeeRelation_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Attributes_User_Employee_tblConfig_Attributes_User_Preferences_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Country_tblConfig_CountryPrefix_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_VWM_Callflow_tblConfig_VWM_PortGroups_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_VWM_Prompts_tblConfig_VWM_PromptMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblConfig_VWM_Prompts_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_VWM_Rules_tblConfig_VWM_Rules_RoutingRules_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblConfig_VWM_Rules_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_VWM_Rules_tblConfig_VWM_Rules_Variables_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_VWM_Variables_tblConfig_VWM_Rules_Variables_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblConfig_VWM_Rules_Variables_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblConfig_VWM_Variables_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblConfig_PlayList_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterprise_Computer_tblConfig_PlayListComputerMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_PlayList_tblConfig_PlayListComputerMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Queue_tblConfig_PlayListQueueMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_PlayList_tblConfig_PlayListQueueMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_VWM_Prompts_tblConfig_PlayListSongMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_PlayList_tblConfig_PlayListSongMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Song_tblConfig_PlayListSongMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblConfig_Song_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblConfig_HuntGroup_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_VWM_Callflow_tblConfig_HuntGroup_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Extension_tblConfig_HuntGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_HuntGroup_tblConfig_HuntGroupMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblCCS_Holiday_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Queue_tblConfig_VWM_CallbackGlobalProperties_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_VWM_Subroutine_tblConfig_VWM_CallbackGlobalProperties_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_VWM_Callflow_tblConfig_VWM_ConditionBranches_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_VWM_Subroutine_tblConfig_VWM_ConditionBranches_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblConfig_VWM_ConditionBranches_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_VWM_Callflow_tblConfig_VWM_CallflowSubroutineMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_VWM_Subroutine_tblConfig_VWM_CallflowSubroutineMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Site_tblConfig_WorkLoad_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterprise_Computer_tblEnterpriseConfig_NodeMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_NodeMembers_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Endpoint_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Employee_tblConfig_AgentPreannounce_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Queue_tblConfig_AgentPreannounce_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SIP_fk_constraint;
        private global::System.Data.DataRelation relationtblEnterprise_Gateway_tblEnterpriseConfig_Node_Attributes_SIP_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Employee_tblConfig_AlarmConfig_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_AlarmConfig_tblConfig_AlarmConfigItems_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_AlarmConfig_tblConfig_AlarmSharing_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Employee_tblConfig_AlarmSharing_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_AlarmConfig_tblConfig_AlarmStatus_fk_constraint;
        private global::System.Data.DataRelation relationtblConfig_Employee_tblConfig_AlarmStatus_fk_constraint;
        }
}
#pragma warning restore 1591
