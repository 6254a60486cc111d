/*
 * Declares, inside the DSYourSite DataSet, one delegate type per row change event type named in
 * the list, each taking an object sender and an instance of that one event type. The delegates
 * hold no state and call nothing; they only fix the signature a handler must match for a given
 * table's event. Because they are nested in the partial DSYourSite class, code outside the class
 * names them as DSYourSite.<DelegateName>.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    public partial class DSYourSite : global::System.Data.DataSet {

        /// <summary>
        /// Every delegate below follows this shape: the first parameter is the untyped sender and
        /// the second is the table-specific event type, so a handler gets that typed argument
        /// directly without a cast.
        /// </summary>
        public delegate void tblConfig_DeleteTrackingRowChangeEventHandler(object sender, tblConfig_DeleteTrackingRowChangeEvent e);

        /// <summary>
        /// The group-members tables and their group tables each get their own delegate. Two C#
        /// delegate types with the same parameter list are still distinct types, so a delegate
        /// instance of one cannot be assigned to a variable of another, even though the same method
        /// group converts to either.
        /// </summary>
        public delegate void tblConfig_EmployeeExtensionMembersRowChangeEventHandler(object sender, tblConfig_EmployeeExtensionMembersRowChangeEvent e);

        public delegate void tblConfig_EmployeeGroupMembersRowChangeEventHandler(object sender, tblConfig_EmployeeGroupMembersRowChangeEvent e);

        public delegate void tblConfig_EmployeeGroupRowChangeEventHandler(object sender, tblConfig_EmployeeGroupRowChangeEvent e);

        public delegate void tblConfig_EmployeeRowChangeEventHandler(object sender, tblConfig_EmployeeRowChangeEvent e);

        public delegate void tblConfig_Exchange_ResponseRowChangeEventHandler(object sender, tblConfig_Exchange_ResponseRowChangeEvent e);

        public delegate void tblConfig_ExtensionGroupMembersRowChangeEventHandler(object sender, tblConfig_ExtensionGroupMembersRowChangeEvent e);

        public delegate void tblConfig_ExtensionGroupRowChangeEventHandler(object sender, tblConfig_ExtensionGroupRowChangeEvent e);

        public delegate void tblConfig_ExtensionRowChangeEventHandler(object sender, tblConfig_ExtensionRowChangeEvent e);

        public delegate void tblConfig_GatewayMediaServerRowChangeEventHandler(object sender, tblConfig_GatewayMediaServerRowChangeEvent e);

        public delegate void tblConfig_HuntGroupMembersRowChangeEventHandler(object sender, tblConfig_HuntGroupMembersRowChangeEvent e);

        public delegate void tblConfig_HuntGroupRowChangeEventHandler(object sender, tblConfig_HuntGroupRowChangeEvent e);

        /// <summary>
        /// The IQueue action, exit reason and callback queue tables follow the same
        /// one-delegate-per-event-type rule; the voice and web callback families are kept separate
        /// because their event parameter types differ.
        /// </summary>
        public delegate void tblConfig_IQueueActionGroupMembersRowChangeEventHandler(object sender, tblConfig_IQueueActionGroupMembersRowChangeEvent e);

        public delegate void tblConfig_IQueueActionGroupRowChangeEventHandler(object sender, tblConfig_IQueueActionGroupRowChangeEvent e);

        public delegate void tblConfig_IQueueActionRowChangeEventHandler(object sender, tblConfig_IQueueActionRowChangeEvent e);

        public delegate void tblConfig_IQueueExitReasonRowChangeEventHandler(object sender, tblConfig_IQueueExitReasonRowChangeEvent e);

        public delegate void tblConfig_IQueueVoiceCallbackQueueGroupMembersRowChangeEventHandler(object sender, tblConfig_IQueueVoiceCallbackQueueGroupMembersRowChangeEvent e);

        public delegate void tblConfig_IQueueVoiceCallbackQueueGroupRowChangeEventHandler(object sender, tblConfig_IQueueVoiceCallbackQueueGroupRowChangeEvent e);

        public delegate void tblConfig_IQueueVoiceCallbackQueueRowChangeEventHandler(object sender, tblConfig_IQueueVoiceCallbackQueueRowChangeEvent e);

        public delegate void tblConfig_IQueueWebCallbackQueueGroupMembersRowChangeEventHandler(object sender, tblConfig_IQueueWebCallbackQueueGroupMembersRowChangeEvent e);

        public delegate void tblConfig_IQueueWebCallbackQueueGroupRowChangeEventHandler(object sender, tblConfig_IQueueWebCallbackQueueGroupRowChangeEvent e);

        public delegate void tblConfig_IQueueWebCallbackQueueRowChangeEventHandler(object sender, tblConfig_IQueueWebCallbackQueueRowChangeEvent e);

        public delegate void tblConfig_MakeBusyReasonCodeRowChangeEventHandler(object sender, tblConfig_MakeBusyReasonCodeRowChangeEvent e);

        public delegate void tblConfig_PlayListComputerMembersRowChangeEventHandler(object sender, tblConfig_PlayListComputerMembersRowChangeEvent e);

        public delegate void tblConfig_PlayListQueueMembersRowChangeEventHandler(object sender, tblConfig_PlayListQueueMembersRowChangeEvent e);

        public delegate void tblConfig_PlayListRowChangeEventHandler(object sender, tblConfig_PlayListRowChangeEvent e);

        public delegate void tblConfig_PlayListSongMembersRowChangeEventHandler(object sender, tblConfig_PlayListSongMembersRowChangeEvent e);

        public delegate void tblConfig_QueueAgentGroupMembersRowChangeEventHandler(object sender, tblConfig_QueueAgentGroupMembersRowChangeEvent e);

        public delegate void tblConfig_QueueAnnouncementRowChangeEventHandler(object sender, tblConfig_QueueAnnouncementRowChangeEvent e);

        public delegate void tblConfig_QueueAnnouncement_RecordedAnnouncementRowChangeEventHandler(object sender, tblConfig_QueueAnnouncement_RecordedAnnouncementRowChangeEvent e);

        public delegate void tblConfig_QueueCondition_DecisionTreeRowChangeEventHandler(object sender, tblConfig_QueueCondition_DecisionTreeRowChangeEvent e);

        public delegate void tblConfig_QueueControlPlanRowChangeEventHandler(object sender, tblConfig_QueueControlPlanRowChangeEvent e);

        public delegate void tblConfig_QueueControlPlan_DecisionTreeRowChangeEventHandler(object sender, tblConfig_QueueControlPlan_DecisionTreeRowChangeEvent e);

        public delegate void tblConfig_QueueGroupMembersRowChangeEventHandler(object sender, tblConfig_QueueGroupMembersRowChangeEvent e);

        public delegate void tblConfig_QueueGroupRowChangeEventHandler(object sender, tblConfig_QueueGroupRowChangeEvent e);

        public delegate void tblConfig_QueueRowChangeEventHandler(object sender, tblConfig_QueueRowChangeEvent e);

        public delegate void tblConfig_QueueSpectrumsRowChangeEventHandler(object sender, tblConfig_QueueSpectrumsRowChangeEvent e);

        public delegate void tblConfig_RecordedAnnouncementRowChangeEventHandler(object sender, tblConfig_RecordedAnnouncementRowChangeEvent e);

        public delegate void tblConfig_RingGroupPropertiesRowChangeEventHandler(object sender, tblConfig_RingGroupPropertiesRowChangeEvent e);

        public delegate void tblConfig_SMDROptionsRowChangeEventHandler(object sender, tblConfig_SMDROptionsRowChangeEvent e);

        public delegate void tblConfig_ScheduleRowChangeEventHandler(object sender, tblConfig_ScheduleRowChangeEvent e);

        public delegate void tblConfig_Schedule_ExclusionDaysListRowChangeEventHandler(object sender, tblConfig_Schedule_ExclusionDaysListRowChangeEvent e);

        public delegate void tblConfig_Schedule_ExclusionDaysRowChangeEventHandler(object sender, tblConfig_Schedule_ExclusionDaysRowChangeEvent e);

        public delegate void tblConfig_ScoringStopTermRowChangeEventHandler(object sender, tblConfig_ScoringStopTermRowChangeEvent e);

        public delegate void tblConfig_SmsProviderRowChangeEventHandler(object sender, tblConfig_SmsProviderRowChangeEvent e);

        public delegate void tblConfig_SongRowChangeEventHandler(object sender, tblConfig_SongRowChangeEvent e);

        public delegate void tblConfig_SystemOptionsRowChangeEventHandler(object sender, tblConfig_SystemOptionsRowChangeEvent e);

        public delegate void tblConfig_TeamAgentGroupMembersRowChangeEventHandler(object sender, tblConfig_TeamAgentGroupMembersRowChangeEvent e);

        public delegate void tblConfig_TeamRowChangeEventHandler(object sender, tblConfig_TeamRowChangeEvent e);

        public delegate void tblConfig_TrunkGroupMembersRowChangeEventHandler(object sender, tblConfig_TrunkGroupMembersRowChangeEvent e);

        public delegate void tblConfig_TrunkGroupRowChangeEventHandler(object sender, tblConfig_TrunkGroupRowChangeEvent e);

        public delegate void tblConfig_TrunkRowChangeEventHandler(object sender, tblConfig_TrunkRowChangeEvent e);

        /// <summary>
        /// The tblConfig_VWM_ tables continue the pattern with one handler type each, including the
        /// member and rule sub-tables.
        /// </summary>
        public delegate void tblConfig_VWM_CallbackGlobalPropertiesRowChangeEventHandler(object sender, tblConfig_VWM_CallbackGlobalPropertiesRowChangeEvent e);

        public delegate void tblConfig_VWM_CallflowRowChangeEventHandler(object sender, tblConfig_VWM_CallflowRowChangeEvent e);

        public delegate void tblConfig_VWM_CallflowSubroutineMembersRowChangeEventHandler(object sender, tblConfig_VWM_CallflowSubroutineMembersRowChangeEvent e);

        public delegate void tblConfig_VWM_ConditionBranchesRowChangeEventHandler(object sender, tblConfig_VWM_ConditionBranchesRowChangeEvent e);

        public delegate void tblConfig_VWM_DBConnectionRowChangeEventHandler(object sender, tblConfig_VWM_DBConnectionRowChangeEvent e);

        public delegate void tblConfig_VWM_PortGroupsRowChangeEventHandler(object sender, tblConfig_VWM_PortGroupsRowChangeEvent e);

        public delegate void tblConfig_VWM_PromptMembersRowChangeEventHandler(object sender, tblConfig_VWM_PromptMembersRowChangeEvent e);

        public delegate void tblConfig_VWM_PromptsRowChangeEventHandler(object sender, tblConfig_VWM_PromptsRowChangeEvent e);

        public delegate void tblConfig_VWM_RulesRowChangeEventHandler(object sender, tblConfig_VWM_RulesRowChangeEvent e);

        public delegate void tblConfig_VWM_Rules_RoutingRulesRowChangeEventHandler(object sender, tblConfig_VWM_Rules_RoutingRulesRowChangeEvent e);

        public delegate void tblConfig_VWM_Rules_VariablesRowChangeEventHandler(object sender, tblConfig_VWM_Rules_VariablesRowChangeEvent e);

        public delegate void tblConfig_VWM_SubroutineRowChangeEventHandler(object sender, tblConfig_VWM_SubroutineRowChangeEvent e);

        public delegate void tblConfig_VWM_VariablesRowChangeEventHandler(object sender, tblConfig_VWM_VariablesRowChangeEvent e);

        public delegate void tblConfig_WarningReasonRowChangeEventHandler(object sender, tblConfig_WarningReasonRowChangeEvent e);

        public delegate void tblConfig_WorkLoadMediaTypeRowChangeEventHandler(object sender, tblConfig_WorkLoadMediaTypeRowChangeEvent e);

        public delegate void tblConfig_WorkLoadRowChangeEventHandler(object sender, tblConfig_WorkLoadRowChangeEvent e);

        /// <summary>
        /// From here the delegates cover the tblEnterpriseConfig_ tables, with one per node
        /// attribute variant and one per media server variant; each has its own event parameter
        /// type, so a handler written for one variant does not fit another.
        /// </summary>
        public delegate void tblEnterpriseConfig_EndpointRowChangeEventHandler(object sender, tblEnterpriseConfig_EndpointRowChangeEvent e);

        public delegate void tblEnterpriseConfig_EnterpriseRowChangeEventHandler(object sender, tblEnterpriseConfig_EnterpriseRowChangeEvent e);

        public delegate void tblEnterpriseConfig_NodeMembersRowChangeEventHandler(object sender, tblEnterpriseConfig_NodeMembersRowChangeEvent e);

        public delegate void tblEnterpriseConfig_NodeRowChangeEventHandler(object sender, tblEnterpriseConfig_NodeRowChangeEvent e);

        public delegate void tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRowChangeEventHandler(object sender, tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRowChangeEvent e);

        public delegate void tblEnterpriseConfig_Node_Attributes_ExchangeRowChangeEventHandler(object sender, tblEnterpriseConfig_Node_Attributes_ExchangeRowChangeEvent e);

        public delegate void tblEnterpriseConfig_Node_Attributes_Callator5000RowChangeEventHandler(object sender, tblEnterpriseConfig_Node_Attributes_Callator5000RowChangeEvent e);

        public delegate void tblEnterpriseConfig_Node_Attributes_SIPRowChangeEventHandler(object sender, tblEnterpriseConfig_Node_Attributes_SIPRowChangeEvent e);

        public delegate void tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEventHandler(object sender, tblEnterpriseConfig_Node_Attributes_SX2000ACDRowChangeEvent e);

        public delegate void tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChangeEventHandler(object sender, tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChangeEvent e);

        public delegate void tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChangeEventHandler(object sender, tblEnterpriseConfig_Node_Attributes_SX2000UCDRowChangeEvent e);

        public delegate void tblEnterpriseConfig_Node_Attributes_SX200RTRowChangeEventHandler(object sender, tblEnterpriseConfig_Node_Attributes_SX200RTRowChangeEvent e);

        public delegate void tblEnterpriseConfig_Node_Attributes_SX200RowChangeEventHandler(object sender, tblEnterpriseConfig_Node_Attributes_SX200RowChangeEvent e);

        public delegate void tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerRowChangeEventHandler(object sender, tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerRowChangeEvent e);

        public delegate void tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerRowChangeEventHandler(object sender, tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerRowChangeEvent e);

        public delegate void tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerRowChangeEventHandler(object sender, tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerRowChangeEvent e);

        public delegate void tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerRowChangeEventHandler(object sender, tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerRowChangeEvent e);

        public delegate void tblEnterpriseConfig_SIPEndpointRowChangeEventHandler(object sender, tblEnterpriseConfig_SIPEndpointRowChangeEvent e);

        public delegate void tblEnterpriseConfig_SiteRowChangeEventHandler(object sender, tblEnterpriseConfig_SiteRowChangeEvent e);

        public delegate void tblEnterpriseConfig_Site_PriorityRowChangeEventHandler(object sender, tblEnterpriseConfig_Site_PriorityRowChangeEvent e);

        public delegate void tblEnterpriseConfig_Site_SpeechRowChangeEventHandler(object sender, tblEnterpriseConfig_Site_SpeechRowChangeEvent e);

        public delegate void tblEnterpriseConfig_Site_TTSVoiceRowChangeEventHandler(object sender, tblEnterpriseConfig_Site_TTSVoiceRowChangeEvent e);

        /// <summary>
        /// The tblEnterprise_ and tblLookup_ tables follow, still one delegate per event type with
        /// the same (object, event) parameter shape.
        /// </summary>
        public delegate void tblEnterprise_ClusterNameRowChangeEventHandler(object sender, tblEnterprise_ClusterNameRowChangeEvent e);

        public delegate void tblEnterprise_ComputerRowChangeEventHandler(object sender, tblEnterprise_ComputerRowChangeEvent e);

        public delegate void tblEnterprise_GatewayRowChangeEventHandler(object sender, tblEnterprise_GatewayRowChangeEvent e);

        public delegate void tblLookup_AlarmFieldsByDeviceTypeRowChangeEventHandler(object sender, tblLookup_AlarmFieldsByDeviceTypeRowChangeEvent e);

        public delegate void tblLookup_AuditCallsRowChangeEventHandler(object sender, tblLookup_AuditCallsRowChangeEvent e);

        public delegate void tblLookup_CountryRowChangeEventHandler(object sender, tblLookup_CountryRowChangeEvent e);

        public delegate void tblLookup_NodeTypeRowChangeEventHandler(object sender, tblLookup_NodeTypeRowChangeEvent e);

        public delegate void tblLookup_TimeIntervalRowChangeEventHandler(object sender, tblLookup_TimeIntervalRowChangeEvent e);

        /// <summary>
        /// The last two delegates use different name prefixes from the rest of the list but keep
        /// the same two-parameter signature.
        /// </summary>
        public delegate void tblSecurity_RoleRowChangeEventHandler(object sender, tblSecurity_RoleRowChangeEvent e);

        public delegate void tblSmtpServersRowChangeEventHandler(object sender, tblSmtpServersRowChangeEvent e);
    }
}
