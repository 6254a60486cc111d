/*
 * Fills a server-side sync provider from Microsoft Sync Framework with its table adapters, so that
 * one call prepares it to exchange rows for every table listed here. SyncAdapters is a partial
 * class, and its only shown method is InitializeSyncProvider. That method calls one Get_…Adapter
 * factory per table and appends each result to the provider's SyncAdapters collection in a fixed
 * sequence. The provider is the only state involved: it arrives from the caller, is changed in
 * place, and nothing is returned. This method therefore has to run before the provider is used for
 * synchronization, or the provider will have no adapters for these tables.
 */
namespace jaltaRen.DataAccess
{
    using Microsoft.Synchronization.Data.Server;

    public partial class SyncAdapters
    {
        /// <summary>
        /// Appends 162 adapters, one per Add call, to provider.SyncAdapters in exactly the order
        /// written below. Positions in the collection follow that order, so code that reads the
        /// collection by index sees this sequence. Nothing here clears or inspects the collection
        /// first, so each adapter is added on top of whatever the provider already holds. If any
        /// factory call or Add throws, the adapters already appended stay in the collection, and
        /// the remaining ones are never added.
        /// </summary>
        public static void InitializeSyncProvider(DbServerSyncProvider provider)
        {
            // The provider is dereferenced here for the first time. A null argument throws a
            // NullReferenceException on this line, before any adapter has been added.
            provider.SyncAdapters.Add(Get_tblConfig_AccountCodeAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_AgentAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_AgentGroupAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_AgentGroupMembersAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_ANIAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_Attributes_6150_EmployeeAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_Attributes_Chat_QueueAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_Attributes_Exchange_AgentGroupAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_Attributes_Exchange_QueueAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_Attributes_OpenMedia_QueueAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_Attributes_SMS_AgentGroupAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_Attributes_SMS_QueueAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_Attributes_Mitai_QueueAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_Attributes_User_EmployeeAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_Attributes_User_PreferencesAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_DNISAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_DNISGroupAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_DNISGroupMembersAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_EmployeeAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_EmployeeExtensionMembersAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_EmployeeGroupAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_EmployeeGroupMembersAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_Exchange_ResponseAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_ExtensionAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_ExtensionGroupAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_ExtensionGroupMembersAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_IQueueActionAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_IQueueActionGroupAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_IQueueActionGroupMembersAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_IQueueExitReasonAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_IQueueVoiceCallbackQueueAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_IQueueVoiceCallbackQueueGroupAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_IQueueVoiceCallbackQueueGroupMembersAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_IQueueWebCallbackQueueAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_IQueueWebCallbackQueueGroupAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_IQueueWebCallbackQueueGroupMembersAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_MakeBusyReasonCodeAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_QueueAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_RingGroupPropertiesAdapter());
            // Registration order is not alphabetical and does not group tables by name. Here the
            // RingGroupProperties adapter sits between the Queue adapter and the
            // QueueAgentGroupMembers adapter. Any change that depends on adapter position must
            // keep or deliberately update this exact sequence.
            provider.SyncAdapters.Add(Get_tblConfig_QueueAgentGroupMembersAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_QueueControlPlanAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_QueueControlPlan_DecisionTreeAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_QueueGroupAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_QueueGroupMembersAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_QueueSpectrumsAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_ScheduleAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_Schedule_ExclusionDaysAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_Schedule_ExclusionDaysListAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_TeamAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_TeamAgentGroupMembersAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_TrunkAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_TrunkGroupAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_TrunkGroupMembersAdapter());
            // The adapters whose names carry the tblConfig_CA_ prefix start here and run through
            // the SubscriberGroup_Members call further down. Two other registrations are mixed
            // into that run: DNDReasonCode and tblCCS_Recurrence. Inserting a new CA adapter
            // inside this run shifts the collection position of every adapter after it.
            provider.SyncAdapters.Add(Get_tblConfig_CA_SubscriberAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_CA_SubscriberAccountCodeMembersAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_CA_SubscriberExtensionMembersAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_CA_SubscriberGroupAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_CA_SubscriberPlanAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_CA_SubscriberPlanDNISRatesAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_CA_BillingPeriodOptionAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_CA_CallTypeAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_CA_CarrierPlanAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_CA_CarrierPlanDNISRatesAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_CA_DigitPatternsAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_DNDReasonCodeAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_CA_PhoneNumberGroupAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_CA_PhoneNumberGroupMembersAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_CA_RateAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_CA_ChargeBandAdapter());
            provider.SyncAdapters.Add(Get_tblCCS_RecurrenceAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_CA_SubscriberGroup_MembersAdapter());
            // From here the tblEnterprise and tblEnterpriseConfig adapters are registered,
            // covering nodes, their attribute tables, media servers and sites. The
            // tblConfig_SmsProvider call is interleaved among them. More tblEnterpriseConfig
            // adapters are added much later, so this block does not hold all of them.
            provider.SyncAdapters.Add(Get_tblEnterprise_ClusterNameAdapter());
            provider.SyncAdapters.Add(Get_tblEnterprise_ComputerAdapter());
            provider.SyncAdapters.Add(Get_tblEnterpriseConfig_EnterpriseAdapter());
            provider.SyncAdapters.Add(Get_tblEnterpriseConfig_NodeAdapter());
            provider.SyncAdapters.Add(Get_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIAdapter());
            provider.SyncAdapters.Add(Get_tblEnterpriseConfig_Node_Attributes_ExchangeAdapter());
            provider.SyncAdapters.Add(Get_tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerAdapter());
            provider.SyncAdapters.Add(Get_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter());
            provider.SyncAdapters.Add(Get_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter());
            provider.SyncAdapters.Add(Get_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_SmsProviderAdapter());
            provider.SyncAdapters.Add(Get_tblEnterpriseConfig_Node_Attributes_SX200Adapter());
            provider.SyncAdapters.Add(Get_tblEnterpriseConfig_Node_Attributes_SX2000ACDAdapter());
            provider.SyncAdapters.Add(Get_tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter());
            provider.SyncAdapters.Add(Get_tblEnterpriseConfig_Node_Attributes_SX2000UCDAdapter());
            provider.SyncAdapters.Add(Get_tblEnterpriseConfig_Node_Attributes_SX200RTAdapter());
            provider.SyncAdapters.Add(Get_tblEnterpriseConfig_Node_Attributes_Callator5000Adapter());
            provider.SyncAdapters.Add(Get_tblEnterpriseConfig_SiteAdapter());
            provider.SyncAdapters.Add(Get_tblEnterpriseConfig_Site_PriorityAdapter());
            provider.SyncAdapters.Add(Get_tblEnterpriseConfig_Site_SpeechAdapter());
            provider.SyncAdapters.Add(Get_tblEnterpriseConfig_Site_TTSVoiceAdapter());
            // The tblLookup adapters for audit calls, country, node type and time interval are
            // registered here. The two alarm-related tblLookup adapters are added separately near
            // the end of the method.
            provider.SyncAdapters.Add(Get_tblLookup_AuditCallsAdapter());
            provider.SyncAdapters.Add(Get_tblLookup_CountryAdapter());
            provider.SyncAdapters.Add(Get_tblLookup_NodeTypeAdapter());
            provider.SyncAdapters.Add(Get_tblLookup_TimeIntervalAdapter());
            provider.SyncAdapters.Add(Get_tblSmtpServersAdapter());
            // The AccountCodeGroup and AccountCodeGroupMembers adapters are registered here, well
            // after the AccountCode adapter that opens the method. A group table and its members
            // table are therefore not guaranteed to be adjacent in the collection.
            provider.SyncAdapters.Add(Get_tblConfig_AccountCodeGroupAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_AccountCodeGroupMembersAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_ContactAdapter());
            // The ContactGroupMembers adapter is appended before the ContactGroup adapter on the
            // next line. Within this collection, a members adapter can come ahead of the adapter
            // for the table it belongs to.
            provider.SyncAdapters.Add(Get_tblConfig_ContactGroupMembersAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_ContactGroupAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_COSAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_CORAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_SystemOptionsAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_SMDROptionsAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_DeleteTrackingAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_AreaCityCodeAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_CityExchangeAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_CountryAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_CountryPrefixAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_RegionAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_VWM_CallflowAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_VWM_PortGroupsAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_VWM_PromptsAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_VWM_SubroutineAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_VWM_PromptMembersAdapter());
            // The tblCCS adapters for schedule, employee scheduling profile, payroll and
            // schedule-employee relation are added together here. The Recurrence and Holiday
            // adapters with the same prefix are registered elsewhere in the sequence.
            provider.SyncAdapters.Add(Get_tblCCS_ScheduleAdapter());
            provider.SyncAdapters.Add(Get_tblCCS_EmployeeSchedulingProfileAdapter());
            provider.SyncAdapters.Add(Get_tblCCS_EmployeePayrollAdapter());
            provider.SyncAdapters.Add(Get_tblCCS_ScheduleEmployeeRelationAdapter());
            provider.SyncAdapters.Add(Get_tblSecurity_RoleAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_QueueAnnouncementAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_RecordedAnnouncementAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_QueueAnnouncement_RecordedAnnouncementAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_QueueCondition_DecisionTreeAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_VWM_RulesAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_VWM_Rules_RoutingRulesAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_VWM_Rules_VariablesAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_VWM_VariablesAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_PlayListAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_PlayListComputerMembersAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_PlayListQueueMembersAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_PlayListSongMembersAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_SongAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_HuntGroupAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_HuntGroupMembersAdapter());
            provider.SyncAdapters.Add(Get_tblCCS_HolidayAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_VWM_CallbackGlobalPropertiesAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_VWM_DBConnectionAdapter());
            // This is the only factory called here whose name has no tbl prefix. Its adapter is
            // still appended in exactly the same way as the others.
            provider.SyncAdapters.Add(Get_ApplicationConfigurationSettingsAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_VWM_ConditionBranchesAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_VWM_CallflowSubroutineMembersAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_WorkLoadAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_WorkLoadMediaTypeAdapter());
            // More tblEnterpriseConfig and tblEnterprise adapters are registered here, for node
            // members, endpoints, SIP endpoints, SIP node attributes and gateways. They are
            // separated from the earlier enterprise block by many tblConfig registrations.
            provider.SyncAdapters.Add(Get_tblEnterpriseConfig_NodeMembersAdapter());
            provider.SyncAdapters.Add(Get_tblEnterpriseConfig_EndpointAdapter());
            provider.SyncAdapters.Add(Get_tblEnterpriseConfig_SIPEndpointAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_AgentPreannounceAdapter());
            provider.SyncAdapters.Add(Get_tblEnterpriseConfig_Node_Attributes_SIPAdapter());
            provider.SyncAdapters.Add(Get_tblEnterprise_GatewayAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_WarningReasonAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_ScoringStopTermAdapter());
            // The alarm adapters (config, config items, sharing, status and the two alarm lookup
            // tables) are appended consecutively from this line.
            provider.SyncAdapters.Add(Get_tblConfig_AlarmConfigAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_AlarmConfigItemsAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_AlarmSharingAdapter());
            provider.SyncAdapters.Add(Get_tblConfig_AlarmStatusAdapter());
            provider.SyncAdapters.Add(Get_tblLookup_AlarmDeviceTypeAdapter());
            provider.SyncAdapters.Add(Get_tblLookup_AlarmFieldsByDeviceTypeAdapter());
            // This is the final registration. Once it returns, the provider holds every adapter
            // listed above, in the order given, and the caller continues with the same provider
            // instance it passed in.
            provider.SyncAdapters.Add(Get_tblConfig_GatewayMediaServerAdapter());
        }
    }
}
