namespace Elderix.Routing.Acd {
    
    
    // The ACD router's settings section (Elderix.Routing.Acd.AcdRouterSettings, as the settings editor names it),
    // with the settings the router reads.
    internal sealed partial class AcdRouterSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static AcdRouterSettings defaultInstance = ((AcdRouterSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new AcdRouterSettings())));
        
        public static AcdRouterSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:05:00")]
        public global::System.TimeSpan AuditClosedChatConversationsInterval {
            get {
                return ((global::System.TimeSpan)(this["AuditClosedChatConversationsInterval"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public int AuditConversationsEveryXSeconds {
            get {
                return ((int)(this["AuditConversationsEveryXSeconds"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:01:00")]
        public global::System.TimeSpan AuditInMemoryConversationStateInterval {
            get {
                return ((global::System.TimeSpan)(this["AuditInMemoryConversationStateInterval"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:30")]
        public global::System.TimeSpan AuditRequeueTimerAddition {
            get {
                return ((global::System.TimeSpan)(this["AuditRequeueTimerAddition"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:05:00")]
        public global::System.TimeSpan AuditSystemInboxTimeout {
            get {
                return ((global::System.TimeSpan)(this["AuditSystemInboxTimeout"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:01:00")]
        public global::System.TimeSpan AuditSystemInboxTransitionBuffer {
            get {
                return ((global::System.TimeSpan)(this["AuditSystemInboxTransitionBuffer"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:05")]
        public global::System.TimeSpan BufferConfigChanges {
            get {
                return ((global::System.TimeSpan)(this["BufferConfigChanges"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:01:00")]
        public global::System.TimeSpan DefaultPickChatRequeueTime {
            get {
                return ((global::System.TimeSpan)(this["DefaultPickChatRequeueTime"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:05:00")]
        public global::System.TimeSpan DefaultPickEmailRequeueTime {
            get {
                return ((global::System.TimeSpan)(this["DefaultPickEmailRequeueTime"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int DelayAcdRouterSyncrhonizationAfterRealtimeConnectionInSeconds {
            get {
                return ((int)(this["DelayAcdRouterSyncrhonizationAfterRealtimeConnectionInSeconds"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:30")]
        public global::System.TimeSpan DequeueConversationTimeout {
            get {
                return ((global::System.TimeSpan)(this["DequeueConversationTimeout"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int DeviceMgrInitRetries {
            get {
                return ((int)(this["DeviceMgrInitRetries"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:05")]
        public global::System.TimeSpan DeviceMgrInitTimeout {
            get {
                return ((global::System.TimeSpan)(this["DeviceMgrInitTimeout"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:05:00")]
        public global::System.TimeSpan ElasticInqueueQueryInterval {
            get {
                return ((global::System.TimeSpan)(this["ElasticInqueueQueryInterval"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int ElasticInqueueQueryMaxPages {
            get {
                return ((int)(this["ElasticInqueueQueryMaxPages"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:05:00")]
        public global::System.TimeSpan ElasticInqueueQueryNotModifiedSince {
            get {
                return ((global::System.TimeSpan)(this["ElasticInqueueQueryNotModifiedSince"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int ElasticInqueueQueryPageSize {
            get {
                return ((int)(this["ElasticInqueueQueryPageSize"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:30")]
        public global::System.TimeSpan ElasticInqueueQueryTimeout {
            get {
                return ((global::System.TimeSpan)(this["ElasticInqueueQueryTimeout"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:05:00")]
        public global::System.TimeSpan ElasticSystemInboxChatSMSQueryNotModifiedSince {
            get {
                return ((global::System.TimeSpan)(this["ElasticSystemInboxChatSMSQueryNotModifiedSince"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:05:00")]
        public global::System.TimeSpan EnterpriseConversationSyncInterval {
            get {
                return ((global::System.TimeSpan)(this["EnterpriseConversationSyncInterval"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int EnterpriseMaxConversationSync {
            get {
                return ((int)(this["EnterpriseMaxConversationSync"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int GroupConversationValidationLimit {
            get {
                return ((int)(this["GroupConversationValidationLimit"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:30")]
        public global::System.TimeSpan GroupConversationValidationTimeout {
            get {
                return ((global::System.TimeSpan)(this["GroupConversationValidationTimeout"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int MaxConversationsToExpire {
            get {
                return ((int)(this["MaxConversationsToExpire"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int MaximumAttemptsToOfferItemToAgent {
            get {
                return ((int)(this["MaximumAttemptsToOfferItemToAgent"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int MaximumOfferingAgentGroupsForAConversation {
            get {
                return ((int)(this["MaximumOfferingAgentGroupsForAConversation"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OverrideSystemMakeBusyWithReseizeTimer {
            get {
                return ((bool)(this["OverrideSystemMakeBusyWithReseizeTimer"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int ReserveConversationsBeforeFailingSeconds {
            get {
                return ((int)(this["ReserveConversationsBeforeFailingSeconds"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RouteToPreferredAgentEvenIfNotAvailable {
            get {
                return ((bool)(this["RouteToPreferredAgentEvenIfNotAvailable"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowMissedCallNotificationWhileTransferring {
            get {
                return ((bool)(this["ShowMissedCallNotificationWhileTransferring"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:10")]
        public global::System.TimeSpan ValidateConversationTimeout {
            get {
                return ((global::System.TimeSpan)(this["ValidateConversationTimeout"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int WaitForChatBotsToInitializeAgainstTheQueueSeconds {
            get {
                return ((int)(this["WaitForChatBotsToInitializeAgainstTheQueueSeconds"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:30")]
        public global::System.TimeSpan WaitForZENVAFENRoutingDBDelay {
            get {
                return ((global::System.TimeSpan)(this["WaitForZENVAFENRoutingDBDelay"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int WaitToSeeDeclinedConversationsInEnterpriseServerSeconds {
            get {
                return ((int)(this["WaitToSeeDeclinedConversationsInEnterpriseServerSeconds"]));
            }
        }
    }
}
