namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected DSYourSite(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context, false) {
            if ((this.IsBinarySerialized(info, context) == true)) {
                this.InitVars(false);
                global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
                this.Tables.CollectionChanged += schemaChangedHandler1;
                this.Relations.CollectionChanged += schemaChangedHandler1;
                return;
            }
            string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
            if ((this.DetermineSchemaSerializationMode(info, context) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)) { XmlResolver = null });
                if ((ds.Tables["tblConfig_AccountCode"] != null)) {
                    base.Tables.Add(new tblConfig_AccountCodeDataTable(ds.Tables["tblConfig_AccountCode"]));
                }
                if ((ds.Tables["tblConfig_Agent"] != null)) {
                    base.Tables.Add(new tblConfig_AgentDataTable(ds.Tables["tblConfig_Agent"]));
                }
                if ((ds.Tables["tblConfig_AgentGroup"] != null)) {
                    base.Tables.Add(new tblConfig_AgentGroupDataTable(ds.Tables["tblConfig_AgentGroup"]));
                }
                if ((ds.Tables["tblConfig_AgentGroupMembers"] != null)) {
                    base.Tables.Add(new tblConfig_AgentGroupMembersDataTable(ds.Tables["tblConfig_AgentGroupMembers"]));
                }
                if ((ds.Tables["tblConfig_ANI"] != null)) {
                    base.Tables.Add(new tblConfig_ANIDataTable(ds.Tables["tblConfig_ANI"]));
                }
                if ((ds.Tables["tblConfig_Attributes_6150_Employee"] != null)) {
                    base.Tables.Add(new tblConfig_Attributes_6150_EmployeeDataTable(ds.Tables["tblConfig_Attributes_6150_Employee"]));
                }
                if ((ds.Tables["tblConfig_Attributes_Chat_Queue"] != null)) {
                    base.Tables.Add(new tblConfig_Attributes_Chat_QueueDataTable(ds.Tables["tblConfig_Attributes_Chat_Queue"]));
                }
                if ((ds.Tables["tblConfig_Attributes_Exchange_AgentGroup"] != null)) {
                    base.Tables.Add(new tblConfig_Attributes_Exchange_AgentGroupDataTable(ds.Tables["tblConfig_Attributes_Exchange_AgentGroup"]));
                }
                if ((ds.Tables["tblConfig_Attributes_Exchange_Queue"] != null)) {
                    base.Tables.Add(new tblConfig_Attributes_Exchange_QueueDataTable(ds.Tables["tblConfig_Attributes_Exchange_Queue"]));
                }
                if ((ds.Tables["tblConfig_Attributes_OpenMedia_Queue"] != null)) {
                    base.Tables.Add(new tblConfig_Attributes_OpenMedia_QueueDataTable(ds.Tables["tblConfig_Attributes_OpenMedia_Queue"]));
                }
                if ((ds.Tables["tblConfig_Attributes_SMS_AgentGroup"] != null)) {
                    base.Tables.Add(new tblConfig_Attributes_SMS_AgentGroupDataTable(ds.Tables["tblConfig_Attributes_SMS_AgentGroup"]));
                }
                if ((ds.Tables["tblConfig_Attributes_SMS_Queue"] != null)) {
                    base.Tables.Add(new tblConfig_Attributes_SMS_QueueDataTable(ds.Tables["tblConfig_Attributes_SMS_Queue"]));
                }
                if ((ds.Tables["tblConfig_Attributes_Mitai_Queue"] != null)) {
                    base.Tables.Add(new tblConfig_Attributes_Mitai_QueueDataTable(ds.Tables["tblConfig_Attributes_Mitai_Queue"]));
                }
                if ((ds.Tables["tblConfig_Attributes_User_Employee"] != null)) {
                    base.Tables.Add(new tblConfig_Attributes_User_EmployeeDataTable(ds.Tables["tblConfig_Attributes_User_Employee"]));
                }
                if ((ds.Tables["tblConfig_DNIS"] != null)) {
                    base.Tables.Add(new tblConfig_DNISDataTable(ds.Tables["tblConfig_DNIS"]));
                }
                if ((ds.Tables["tblConfig_DNISGroup"] != null)) {
                    base.Tables.Add(new tblConfig_DNISGroupDataTable(ds.Tables["tblConfig_DNISGroup"]));
                }
                if ((ds.Tables["tblConfig_DNISGroupMembers"] != null)) {
                    base.Tables.Add(new tblConfig_DNISGroupMembersDataTable(ds.Tables["tblConfig_DNISGroupMembers"]));
                }
                if ((ds.Tables["tblConfig_Employee"] != null)) {
                    base.Tables.Add(new tblConfig_EmployeeDataTable(ds.Tables["tblConfig_Employee"]));
                }
                if ((ds.Tables["tblConfig_EmployeeExtensionMembers"] != null)) {
                    base.Tables.Add(new tblConfig_EmployeeExtensionMembersDataTable(ds.Tables["tblConfig_EmployeeExtensionMembers"]));
                }
                if ((ds.Tables["tblConfig_EmployeeGroup"] != null)) {
                    base.Tables.Add(new tblConfig_EmployeeGroupDataTable(ds.Tables["tblConfig_EmployeeGroup"]));
                }
                if ((ds.Tables["tblConfig_EmployeeGroupMembers"] != null)) {
                    base.Tables.Add(new tblConfig_EmployeeGroupMembersDataTable(ds.Tables["tblConfig_EmployeeGroupMembers"]));
                }
                if ((ds.Tables["tblConfig_Exchange_Response"] != null)) {
                    base.Tables.Add(new tblConfig_Exchange_ResponseDataTable(ds.Tables["tblConfig_Exchange_Response"]));
                }
                if ((ds.Tables["tblConfig_Extension"] != null)) {
                    base.Tables.Add(new tblConfig_ExtensionDataTable(ds.Tables["tblConfig_Extension"]));
                }
                if ((ds.Tables["tblConfig_ExtensionGroup"] != null)) {
                    base.Tables.Add(new tblConfig_ExtensionGroupDataTable(ds.Tables["tblConfig_ExtensionGroup"]));
                }
                if ((ds.Tables["tblConfig_ExtensionGroupMembers"] != null)) {
                    base.Tables.Add(new tblConfig_ExtensionGroupMembersDataTable(ds.Tables["tblConfig_ExtensionGroupMembers"]));
                }
                if ((ds.Tables["tblConfig_GatewayMediaServer"] != null)) {
                    base.Tables.Add(new tblConfig_GatewayMediaServerDataTable(ds.Tables["tblConfig_GatewayMediaServer"]));
                }
                if ((ds.Tables["tblConfig_IQueueAction"] != null)) {
                    base.Tables.Add(new tblConfig_IQueueActionDataTable(ds.Tables["tblConfig_IQueueAction"]));
                }
                if ((ds.Tables["tblConfig_IQueueActionGroup"] != null)) {
                    base.Tables.Add(new tblConfig_IQueueActionGroupDataTable(ds.Tables["tblConfig_IQueueActionGroup"]));
                }
                if ((ds.Tables["tblConfig_IQueueActionGroupMembers"] != null)) {
                    base.Tables.Add(new tblConfig_IQueueActionGroupMembersDataTable(ds.Tables["tblConfig_IQueueActionGroupMembers"]));
                }
                if ((ds.Tables["tblConfig_IQueueExitReason"] != null)) {
                    base.Tables.Add(new tblConfig_IQueueExitReasonDataTable(ds.Tables["tblConfig_IQueueExitReason"]));
                }
                if ((ds.Tables["tblConfig_IQueueVoiceCallbackQueue"] != null)) {
                    base.Tables.Add(new tblConfig_IQueueVoiceCallbackQueueDataTable(ds.Tables["tblConfig_IQueueVoiceCallbackQueue"]));
                }
                if ((ds.Tables["tblConfig_IQueueVoiceCallbackQueueGroup"] != null)) {
                    base.Tables.Add(new tblConfig_IQueueVoiceCallbackQueueGroupDataTable(ds.Tables["tblConfig_IQueueVoiceCallbackQueueGroup"]));
                }
                if ((ds.Tables["tblConfig_IQueueVoiceCallbackQueueGroupMembers"] != null)) {
                    base.Tables.Add(new tblConfig_IQueueVoiceCallbackQueueGroupMembersDataTable(ds.Tables["tblConfig_IQueueVoiceCallbackQueueGroupMembers"]));
                }
                if ((ds.Tables["tblConfig_IQueueWebCallbackQueue"] != null)) {
                    base.Tables.Add(new tblConfig_IQueueWebCallbackQueueDataTable(ds.Tables["tblConfig_IQueueWebCallbackQueue"]));
                }
                if ((ds.Tables["tblConfig_IQueueWebCallbackQueueGroup"] != null)) {
                    base.Tables.Add(new tblConfig_IQueueWebCallbackQueueGroupDataTable(ds.Tables["tblConfig_IQueueWebCallbackQueueGroup"]));
                }
                if ((ds.Tables["tblConfig_IQueueWebCallbackQueueGroupMembers"] != null)) {
                    base.Tables.Add(new tblConfig_IQueueWebCallbackQueueGroupMembersDataTable(ds.Tables["tblConfig_IQueueWebCallbackQueueGroupMembers"]));
                }
                if ((ds.Tables["tblConfig_MakeBusyReasonCode"] != null)) {
                    base.Tables.Add(new tblConfig_MakeBusyReasonCodeDataTable(ds.Tables["tblConfig_MakeBusyReasonCode"]));
                }
                if ((ds.Tables["tblConfig_Queue"] != null)) {
                    base.Tables.Add(new tblConfig_QueueDataTable(ds.Tables["tblConfig_Queue"]));
                }
                if ((ds.Tables["tblConfig_RingGroupProperties"] != null)) {
                    base.Tables.Add(new tblConfig_RingGroupPropertiesDataTable(ds.Tables["tblConfig_RingGroupProperties"]));
                }
                if ((ds.Tables["tblConfig_QueueAgentGroupMembers"] != null)) {
                    base.Tables.Add(new tblConfig_QueueAgentGroupMembersDataTable(ds.Tables["tblConfig_QueueAgentGroupMembers"]));
                }
                if ((ds.Tables["tblConfig_QueueControlPlan"] != null)) {
                    base.Tables.Add(new tblConfig_QueueControlPlanDataTable(ds.Tables["tblConfig_QueueControlPlan"]));
                }
                if ((ds.Tables["tblConfig_QueueControlPlan_DecisionTree"] != null)) {
                    base.Tables.Add(new tblConfig_QueueControlPlan_DecisionTreeDataTable(ds.Tables["tblConfig_QueueControlPlan_DecisionTree"]));
                }
                if ((ds.Tables["tblConfig_QueueGroup"] != null)) {
                    base.Tables.Add(new tblConfig_QueueGroupDataTable(ds.Tables["tblConfig_QueueGroup"]));
                }
                if ((ds.Tables["tblConfig_QueueGroupMembers"] != null)) {
                    base.Tables.Add(new tblConfig_QueueGroupMembersDataTable(ds.Tables["tblConfig_QueueGroupMembers"]));
                }
                if ((ds.Tables["tblConfig_QueueSpectrums"] != null)) {
                    base.Tables.Add(new tblConfig_QueueSpectrumsDataTable(ds.Tables["tblConfig_QueueSpectrums"]));
                }
                if ((ds.Tables["tblConfig_Schedule"] != null)) {
                    base.Tables.Add(new tblConfig_ScheduleDataTable(ds.Tables["tblConfig_Schedule"]));
                }
                if ((ds.Tables["tblConfig_Schedule_ExclusionDays"] != null)) {
                    base.Tables.Add(new tblConfig_Schedule_ExclusionDaysDataTable(ds.Tables["tblConfig_Schedule_ExclusionDays"]));
                }
                if ((ds.Tables["tblConfig_Schedule_ExclusionDaysList"] != null)) {
                    base.Tables.Add(new tblConfig_Schedule_ExclusionDaysListDataTable(ds.Tables["tblConfig_Schedule_ExclusionDaysList"]));
                }
                if ((ds.Tables["tblConfig_Team"] != null)) {
                    base.Tables.Add(new tblConfig_TeamDataTable(ds.Tables["tblConfig_Team"]));
                }
                if ((ds.Tables["tblConfig_TeamAgentGroupMembers"] != null)) {
                    base.Tables.Add(new tblConfig_TeamAgentGroupMembersDataTable(ds.Tables["tblConfig_TeamAgentGroupMembers"]));
                }
                if ((ds.Tables["tblConfig_Trunk"] != null)) {
                    base.Tables.Add(new tblConfig_TrunkDataTable(ds.Tables["tblConfig_Trunk"]));
                }
                if ((ds.Tables["tblConfig_TrunkGroup"] != null)) {
                    base.Tables.Add(new tblConfig_TrunkGroupDataTable(ds.Tables["tblConfig_TrunkGroup"]));
                }
                if ((ds.Tables["tblConfig_TrunkGroupMembers"] != null)) {
                    base.Tables.Add(new tblConfig_TrunkGroupMembersDataTable(ds.Tables["tblConfig_TrunkGroupMembers"]));
                }
                if ((ds.Tables["tblConfig_CA_Subscriber"] != null)) {
                    base.Tables.Add(new tblConfig_CA_SubscriberDataTable(ds.Tables["tblConfig_CA_Subscriber"]));
                }
                if ((ds.Tables["tblConfig_CA_SubscriberAccountCodeMembers"] != null)) {
                    base.Tables.Add(new tblConfig_CA_SubscriberAccountCodeMembersDataTable(ds.Tables["tblConfig_CA_SubscriberAccountCodeMembers"]));
                }
                if ((ds.Tables["tblConfig_CA_SubscriberExtensionMembers"] != null)) {
                    base.Tables.Add(new tblConfig_CA_SubscriberExtensionMembersDataTable(ds.Tables["tblConfig_CA_SubscriberExtensionMembers"]));
                }
                if ((ds.Tables["tblConfig_CA_SubscriberGroup"] != null)) {
                    base.Tables.Add(new tblConfig_CA_SubscriberGroupDataTable(ds.Tables["tblConfig_CA_SubscriberGroup"]));
                }
                if ((ds.Tables["tblConfig_CA_SubscriberPlan"] != null)) {
                    base.Tables.Add(new tblConfig_CA_SubscriberPlanDataTable(ds.Tables["tblConfig_CA_SubscriberPlan"]));
                }
                if ((ds.Tables["tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members"] != null)) {
                    base.Tables.Add(new tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersDataTable(ds.Tables["tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members"]));
                }
                if ((ds.Tables["tblConfig_CA_SubscriberPlanDNISRates"] != null)) {
                    base.Tables.Add(new tblConfig_CA_SubscriberPlanDNISRatesDataTable(ds.Tables["tblConfig_CA_SubscriberPlanDNISRates"]));
                }
                if ((ds.Tables["tblConfig_CA_BillingPeriodOption"] != null)) {
                    base.Tables.Add(new tblConfig_CA_BillingPeriodOptionDataTable(ds.Tables["tblConfig_CA_BillingPeriodOption"]));
                }
                if ((ds.Tables["tblConfig_CA_CallType"] != null)) {
                    base.Tables.Add(new tblConfig_CA_CallTypeDataTable(ds.Tables["tblConfig_CA_CallType"]));
                }
                if ((ds.Tables["tblConfig_CA_CarrierPlan"] != null)) {
                    base.Tables.Add(new tblConfig_CA_CarrierPlanDataTable(ds.Tables["tblConfig_CA_CarrierPlan"]));
                }
                if ((ds.Tables["tblConfig_CA_CarrierPlanDNISRates"] != null)) {
                    base.Tables.Add(new tblConfig_CA_CarrierPlanDNISRatesDataTable(ds.Tables["tblConfig_CA_CarrierPlanDNISRates"]));
                }
                if ((ds.Tables["tblConfig_CA_DigitPatterns"] != null)) {
                    base.Tables.Add(new tblConfig_CA_DigitPatternsDataTable(ds.Tables["tblConfig_CA_DigitPatterns"]));
                }
                if ((ds.Tables["tblConfig_DNDReasonCode"] != null)) {
                    base.Tables.Add(new tblConfig_DNDReasonCodeDataTable(ds.Tables["tblConfig_DNDReasonCode"]));
                }
                if ((ds.Tables["tblConfig_CA_DigitPatterns_SubscriberRate_Members"] != null)) {
                    base.Tables.Add(new tblConfig_CA_DigitPatterns_SubscriberRate_MembersDataTable(ds.Tables["tblConfig_CA_DigitPatterns_SubscriberRate_Members"]));
                }
                if ((ds.Tables["tblConfig_CA_PhoneNumberGroup"] != null)) {
                    base.Tables.Add(new tblConfig_CA_PhoneNumberGroupDataTable(ds.Tables["tblConfig_CA_PhoneNumberGroup"]));
                }
                if ((ds.Tables["tblConfig_CA_PhoneNumberGroupMembers"] != null)) {
                    base.Tables.Add(new tblConfig_CA_PhoneNumberGroupMembersDataTable(ds.Tables["tblConfig_CA_PhoneNumberGroupMembers"]));
                }
                if ((ds.Tables["tblConfig_CA_Rate"] != null)) {
                    base.Tables.Add(new tblConfig_CA_RateDataTable(ds.Tables["tblConfig_CA_Rate"]));
                }
                if ((ds.Tables["tblConfig_CA_ChargeBand"] != null)) {
                    base.Tables.Add(new tblConfig_CA_ChargeBandDataTable(ds.Tables["tblConfig_CA_ChargeBand"]));
                }
                if ((ds.Tables["tblCCS_Recurrence"] != null)) {
                    base.Tables.Add(new tblCCS_RecurrenceDataTable(ds.Tables["tblCCS_Recurrence"]));
                }
                if ((ds.Tables["tblConfig_CA_SubscriberGroup_Members"] != null)) {
                    base.Tables.Add(new tblConfig_CA_SubscriberGroup_MembersDataTable(ds.Tables["tblConfig_CA_SubscriberGroup_Members"]));
                }
                if ((ds.Tables["tblConfig_QueueAnnouncement"] != null)) {
                    base.Tables.Add(new tblConfig_QueueAnnouncementDataTable(ds.Tables["tblConfig_QueueAnnouncement"]));
                }
                if ((ds.Tables["tblConfig_RecordedAnnouncement"] != null)) {
                    base.Tables.Add(new tblConfig_RecordedAnnouncementDataTable(ds.Tables["tblConfig_RecordedAnnouncement"]));
                }
                if ((ds.Tables["tblConfig_QueueAnnouncement_RecordedAnnouncement"] != null)) {
                    base.Tables.Add(new tblConfig_QueueAnnouncement_RecordedAnnouncementDataTable(ds.Tables["tblConfig_QueueAnnouncement_RecordedAnnouncement"]));
                }
                if ((ds.Tables["tblEnterprise_ClusterName"] != null)) {
                    base.Tables.Add(new tblEnterprise_ClusterNameDataTable(ds.Tables["tblEnterprise_ClusterName"]));
                }
                if ((ds.Tables["tblEnterprise_Computer"] != null)) {
                    base.Tables.Add(new tblEnterprise_ComputerDataTable(ds.Tables["tblEnterprise_Computer"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Enterprise"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_EnterpriseDataTable(ds.Tables["tblEnterpriseConfig_Enterprise"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Node"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_NodeDataTable(ds.Tables["tblEnterpriseConfig_Node"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable(ds.Tables["tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Node_Attributes_Exchange"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_Node_Attributes_ExchangeDataTable(ds.Tables["tblEnterpriseConfig_Node_Attributes_Exchange"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerDataTable(ds.Tables["tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerDataTable(ds.Tables["tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerDataTable(ds.Tables["tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerDataTable(ds.Tables["tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer"]));
                }
                if ((ds.Tables["tblConfig_SmsProvider"] != null)) {
                    base.Tables.Add(new tblConfig_SmsProviderDataTable(ds.Tables["tblConfig_SmsProvider"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Node_Attributes_SX200"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_Node_Attributes_SX200DataTable(ds.Tables["tblEnterpriseConfig_Node_Attributes_SX200"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Node_Attributes_SX2000ACD"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable(ds.Tables["tblEnterpriseConfig_Node_Attributes_SX2000ACD"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Node_Attributes_SX2000MiTAI"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable(ds.Tables["tblEnterpriseConfig_Node_Attributes_SX2000MiTAI"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Node_Attributes_SX2000UCD"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_Node_Attributes_SX2000UCDDataTable(ds.Tables["tblEnterpriseConfig_Node_Attributes_SX2000UCD"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Node_Attributes_SX200RT"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_Node_Attributes_SX200RTDataTable(ds.Tables["tblEnterpriseConfig_Node_Attributes_SX200RT"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Node_Attributes_Callator5000"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_Node_Attributes_Callator5000DataTable(ds.Tables["tblEnterpriseConfig_Node_Attributes_Callator5000"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Site"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_SiteDataTable(ds.Tables["tblEnterpriseConfig_Site"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Site_Priority"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_Site_PriorityDataTable(ds.Tables["tblEnterpriseConfig_Site_Priority"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Site_Speech"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_Site_SpeechDataTable(ds.Tables["tblEnterpriseConfig_Site_Speech"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Site_TTSVoice"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_Site_TTSVoiceDataTable(ds.Tables["tblEnterpriseConfig_Site_TTSVoice"]));
                }
                if ((ds.Tables["tblLookup_AuditCalls"] != null)) {
                    base.Tables.Add(new tblLookup_AuditCallsDataTable(ds.Tables["tblLookup_AuditCalls"]));
                }
                if ((ds.Tables["tblLookup_Country"] != null)) {
                    base.Tables.Add(new tblLookup_CountryDataTable(ds.Tables["tblLookup_Country"]));
                }
                if ((ds.Tables["tblLookup_NodeType"] != null)) {
                    base.Tables.Add(new tblLookup_NodeTypeDataTable(ds.Tables["tblLookup_NodeType"]));
                }
                if ((ds.Tables["tblLookup_TimeInterval"] != null)) {
                    base.Tables.Add(new tblLookup_TimeIntervalDataTable(ds.Tables["tblLookup_TimeInterval"]));
                }
                if ((ds.Tables["tblSmtpServers"] != null)) {
                    base.Tables.Add(new tblSmtpServersDataTable(ds.Tables["tblSmtpServers"]));
                }
                if ((ds.Tables["tblConfig_AccountCodeGroup"] != null)) {
                    base.Tables.Add(new tblConfig_AccountCodeGroupDataTable(ds.Tables["tblConfig_AccountCodeGroup"]));
                }
                if ((ds.Tables["tblConfig_AccountCodeGroupMembers"] != null)) {
                    base.Tables.Add(new tblConfig_AccountCodeGroupMembersDataTable(ds.Tables["tblConfig_AccountCodeGroupMembers"]));
                }
                if ((ds.Tables["tblConfig_Contact"] != null)) {
                    base.Tables.Add(new tblConfig_ContactDataTable(ds.Tables["tblConfig_Contact"]));
                }
                if ((ds.Tables["tblConfig_ContactGroupMembers"] != null)) {
                    base.Tables.Add(new tblConfig_ContactGroupMembersDataTable(ds.Tables["tblConfig_ContactGroupMembers"]));
                }
                if ((ds.Tables["tblConfig_ContactGroup"] != null)) {
                    base.Tables.Add(new tblConfig_ContactGroupDataTable(ds.Tables["tblConfig_ContactGroup"]));
                }
                if ((ds.Tables["tblConfig_COS"] != null)) {
                    base.Tables.Add(new tblConfig_COSDataTable(ds.Tables["tblConfig_COS"]));
                }
                if ((ds.Tables["tblConfig_COR"] != null)) {
                    base.Tables.Add(new tblConfig_CORDataTable(ds.Tables["tblConfig_COR"]));
                }
                if ((ds.Tables["tblConfig_SystemOptions"] != null)) {
                    base.Tables.Add(new tblConfig_SystemOptionsDataTable(ds.Tables["tblConfig_SystemOptions"]));
                }
                if ((ds.Tables["tblConfig_SMDROptions"] != null)) {
                    base.Tables.Add(new tblConfig_SMDROptionsDataTable(ds.Tables["tblConfig_SMDROptions"]));
                }
                if ((ds.Tables["tblConfig_DeleteTracking"] != null)) {
                    base.Tables.Add(new tblConfig_DeleteTrackingDataTable(ds.Tables["tblConfig_DeleteTracking"]));
                }
                if ((ds.Tables["tblCCS_Schedule"] != null)) {
                    base.Tables.Add(new tblCCS_ScheduleDataTable(ds.Tables["tblCCS_Schedule"]));
                }
                if ((ds.Tables["tblCCS_EmployeeSchedulingProfile"] != null)) {
                    base.Tables.Add(new tblCCS_EmployeeSchedulingProfileDataTable(ds.Tables["tblCCS_EmployeeSchedulingProfile"]));
                }
                if ((ds.Tables["tblCCS_EmployeePayroll"] != null)) {
                    base.Tables.Add(new tblCCS_EmployeePayrollDataTable(ds.Tables["tblCCS_EmployeePayroll"]));
                }
                if ((ds.Tables["tblCCS_ScheduleEmployeeRelation"] != null)) {
                    base.Tables.Add(new tblCCS_ScheduleEmployeeRelationDataTable(ds.Tables["tblCCS_ScheduleEmployeeRelation"]));
                }
                if ((ds.Tables["tblSecurity_Role"] != null)) {
                    base.Tables.Add(new tblSecurity_RoleDataTable(ds.Tables["tblSecurity_Role"]));
                }
                if ((ds.Tables["tblConfig_QueueCondition_DecisionTree"] != null)) {
                    base.Tables.Add(new tblConfig_QueueCondition_DecisionTreeDataTable(ds.Tables["tblConfig_QueueCondition_DecisionTree"]));
                }
                if ((ds.Tables["tblConfig_Attributes_User_Preferences"] != null)) {
                    base.Tables.Add(new tblConfig_Attributes_User_PreferencesDataTable(ds.Tables["tblConfig_Attributes_User_Preferences"]));
                }
                if ((ds.Tables["tblConfig_Country"] != null)) {
                    base.Tables.Add(new tblConfig_CountryDataTable(ds.Tables["tblConfig_Country"]));
                }
                if ((ds.Tables["tblConfig_CountryPrefix"] != null)) {
                    base.Tables.Add(new tblConfig_CountryPrefixDataTable(ds.Tables["tblConfig_CountryPrefix"]));
                }
                if ((ds.Tables["tblConfig_VWM_Callflow"] != null)) {
                    base.Tables.Add(new tblConfig_VWM_CallflowDataTable(ds.Tables["tblConfig_VWM_Callflow"]));
                }
                if ((ds.Tables["tblConfig_VWM_PortGroups"] != null)) {
                    base.Tables.Add(new tblConfig_VWM_PortGroupsDataTable(ds.Tables["tblConfig_VWM_PortGroups"]));
                }
                if ((ds.Tables["tblConfig_VWM_Subroutine"] != null)) {
                    base.Tables.Add(new tblConfig_VWM_SubroutineDataTable(ds.Tables["tblConfig_VWM_Subroutine"]));
                }
                if ((ds.Tables["tblConfig_VWM_PromptMembers"] != null)) {
                    base.Tables.Add(new tblConfig_VWM_PromptMembersDataTable(ds.Tables["tblConfig_VWM_PromptMembers"]));
                }
                if ((ds.Tables["tblConfig_VWM_Prompts"] != null)) {
                    base.Tables.Add(new tblConfig_VWM_PromptsDataTable(ds.Tables["tblConfig_VWM_Prompts"]));
                }
                if ((ds.Tables["tblConfig_VWM_Rules_RoutingRules"] != null)) {
                    base.Tables.Add(new tblConfig_VWM_Rules_RoutingRulesDataTable(ds.Tables["tblConfig_VWM_Rules_RoutingRules"]));
                }
                if ((ds.Tables["tblConfig_VWM_Rules"] != null)) {
                    base.Tables.Add(new tblConfig_VWM_RulesDataTable(ds.Tables["tblConfig_VWM_Rules"]));
                }
                if ((ds.Tables["tblConfig_VWM_Rules_Variables"] != null)) {
                    base.Tables.Add(new tblConfig_VWM_Rules_VariablesDataTable(ds.Tables["tblConfig_VWM_Rules_Variables"]));
                }
                if ((ds.Tables["tblConfig_VWM_Variables"] != null)) {
                    base.Tables.Add(new tblConfig_VWM_VariablesDataTable(ds.Tables["tblConfig_VWM_Variables"]));
                }
                if ((ds.Tables["tblConfig_PlayList"] != null)) {
                    base.Tables.Add(new tblConfig_PlayListDataTable(ds.Tables["tblConfig_PlayList"]));
                }
                if ((ds.Tables["tblConfig_PlayListComputerMembers"] != null)) {
                    base.Tables.Add(new tblConfig_PlayListComputerMembersDataTable(ds.Tables["tblConfig_PlayListComputerMembers"]));
                }
                if ((ds.Tables["tblConfig_PlayListQueueMembers"] != null)) {
                    base.Tables.Add(new tblConfig_PlayListQueueMembersDataTable(ds.Tables["tblConfig_PlayListQueueMembers"]));
                }
                if ((ds.Tables["tblConfig_PlayListSongMembers"] != null)) {
                    base.Tables.Add(new tblConfig_PlayListSongMembersDataTable(ds.Tables["tblConfig_PlayListSongMembers"]));
                }
                if ((ds.Tables["tblConfig_Song"] != null)) {
                    base.Tables.Add(new tblConfig_SongDataTable(ds.Tables["tblConfig_Song"]));
                }
                if ((ds.Tables["tblConfig_HuntGroup"] != null)) {
                    base.Tables.Add(new tblConfig_HuntGroupDataTable(ds.Tables["tblConfig_HuntGroup"]));
                }
                if ((ds.Tables["tblConfig_HuntGroupMembers"] != null)) {
                    base.Tables.Add(new tblConfig_HuntGroupMembersDataTable(ds.Tables["tblConfig_HuntGroupMembers"]));
                }
                if ((ds.Tables["tblCCS_Holiday"] != null)) {
                    base.Tables.Add(new tblCCS_HolidayDataTable(ds.Tables["tblCCS_Holiday"]));
                }
                if ((ds.Tables["tblConfig_VWM_CallbackGlobalProperties"] != null)) {
                    base.Tables.Add(new tblConfig_VWM_CallbackGlobalPropertiesDataTable(ds.Tables["tblConfig_VWM_CallbackGlobalProperties"]));
                }
                if ((ds.Tables["tblConfig_VWM_DBConnection"] != null)) {
                    base.Tables.Add(new tblConfig_VWM_DBConnectionDataTable(ds.Tables["tblConfig_VWM_DBConnection"]));
                }
                if ((ds.Tables["ApplicationConfigurationSettings"] != null)) {
                    base.Tables.Add(new ApplicationConfigurationSettingsDataTable(ds.Tables["ApplicationConfigurationSettings"]));
                }
                if ((ds.Tables["tblConfig_VWM_ConditionBranches"] != null)) {
                    base.Tables.Add(new tblConfig_VWM_ConditionBranchesDataTable(ds.Tables["tblConfig_VWM_ConditionBranches"]));
                }
                if ((ds.Tables["tblConfig_VWM_CallflowSubroutineMembers"] != null)) {
                    base.Tables.Add(new tblConfig_VWM_CallflowSubroutineMembersDataTable(ds.Tables["tblConfig_VWM_CallflowSubroutineMembers"]));
                }
                if ((ds.Tables["tblConfig_WorkLoad"] != null)) {
                    base.Tables.Add(new tblConfig_WorkLoadDataTable(ds.Tables["tblConfig_WorkLoad"]));
                }
                if ((ds.Tables["tblConfig_WorkLoadMediaType"] != null)) {
                    base.Tables.Add(new tblConfig_WorkLoadMediaTypeDataTable(ds.Tables["tblConfig_WorkLoadMediaType"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_NodeMembers"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_NodeMembersDataTable(ds.Tables["tblEnterpriseConfig_NodeMembers"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Endpoint"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_EndpointDataTable(ds.Tables["tblEnterpriseConfig_Endpoint"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_SIPEndpoint"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_SIPEndpointDataTable(ds.Tables["tblEnterpriseConfig_SIPEndpoint"]));
                }
                if ((ds.Tables["tblConfig_AgentPreannounce"] != null)) {
                    base.Tables.Add(new tblConfig_AgentPreannounceDataTable(ds.Tables["tblConfig_AgentPreannounce"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Node_Attributes_SIP"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_Node_Attributes_SIPDataTable(ds.Tables["tblEnterpriseConfig_Node_Attributes_SIP"]));
                }
                if ((ds.Tables["tblEnterprise_Gateway"] != null)) {
                    base.Tables.Add(new tblEnterprise_GatewayDataTable(ds.Tables["tblEnterprise_Gateway"]));
                }
                if ((ds.Tables["tblConfig_WarningReason"] != null)) {
                    base.Tables.Add(new tblConfig_WarningReasonDataTable(ds.Tables["tblConfig_WarningReason"]));
                }
                if ((ds.Tables["tblConfig_ScoringStopTerm"] != null)) {
                    base.Tables.Add(new tblConfig_ScoringStopTermDataTable(ds.Tables["tblConfig_ScoringStopTerm"]));
                }
                if ((ds.Tables["tblConfig_AlarmConfig"] != null)) {
                    base.Tables.Add(new tblConfig_AlarmConfigDataTable(ds.Tables["tblConfig_AlarmConfig"]));
                }
                if ((ds.Tables["tblConfig_AlarmConfigItems"] != null)) {
                    base.Tables.Add(new tblConfig_AlarmConfigItemsDataTable(ds.Tables["tblConfig_AlarmConfigItems"]));
                }
                if ((ds.Tables["tblConfig_AlarmSharing"] != null)) {
                    base.Tables.Add(new tblConfig_AlarmSharingDataTable(ds.Tables["tblConfig_AlarmSharing"]));
                }
                if ((ds.Tables["tblConfig_AlarmStatus"] != null)) {
                    base.Tables.Add(new tblConfig_AlarmStatusDataTable(ds.Tables["tblConfig_AlarmStatus"]));
                }
                if ((ds.Tables["tblLookup_AlarmFieldsByDeviceType"] != null)) {
                    base.Tables.Add(new tblLookup_AlarmFieldsByDeviceTypeDataTable(ds.Tables["tblLookup_AlarmFieldsByDeviceType"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)) { XmlResolver = null });
            }
            this.GetSerializationData(info, context);
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }
    }
}
