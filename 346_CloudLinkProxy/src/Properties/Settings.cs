using System;
using System.Configuration;

namespace CloudLinkProxy.Properties
{
    /// <summary>
    /// The proxy's application settings (the designer class that went missing), with the settings
    /// its services read; Web.config's applicationSettings section may override each. Empty strings
    /// fall back to the defaults that ApplicationSettingsService applies.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string EnterpriseHostName => (string)this["EnterpriseHostName"];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string CloudlinkClientId => (string)this["CloudlinkClientId"];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string CloudlinkClientSecret => (string)this["CloudlinkClientSecret"];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool CloudlinkDaemonConfigured => (bool)this["CloudlinkDaemonConfigured"];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool CloudlinkUseStage => (bool)this["CloudlinkUseStage"];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string CloudlinkRouterVersion => (string)this["CloudlinkRouterVersion"];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string CloudlinkRouterServiceName => (string)this["CloudlinkRouterServiceName"];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string CloudlinkRouterSkillgroupId => (string)this["CloudlinkRouterSkillgroupId"];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string CloudlinkWorkflowVersion => (string)this["CloudlinkWorkflowVersion"];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string CloudlinkWorkflowServiceName => (string)this["CloudlinkWorkflowServiceName"];

        [ApplicationScopedSetting, DefaultSettingValue("True")]
        public bool CloudlinkConnectionRecoveryEnabled => (bool)this["CloudlinkConnectionRecoveryEnabled"];

        [ApplicationScopedSetting, DefaultSettingValue("1.00:00:00")]
        public TimeSpan SubscriptionLength => (TimeSpan)this["SubscriptionLength"];

        [ApplicationScopedSetting, DefaultSettingValue("00:00:30")]
        public TimeSpan PingInterval => (TimeSpan)this["PingInterval"];

        [ApplicationScopedSetting, DefaultSettingValue("00:00:10")]
        public TimeSpan PingWaitTime => (TimeSpan)this["PingWaitTime"];

        [ApplicationScopedSetting, DefaultSettingValue("100")]
        public int MaxNumberOfQueuedMccInteractionsToReachCapacity => (int)this["MaxNumberOfQueuedMccInteractionsToReachCapacity"];

        [ApplicationScopedSetting, DefaultSettingValue("00:05:00")]
        public TimeSpan EphemeralChatTranscriptDuration => (TimeSpan)this["EphemeralChatTranscriptDuration"];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool DisplayTimeStampInChatTranscript => (bool)this["DisplayTimeStampInChatTranscript"];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool DisplayUTCTimeStampInChatTranscript => (bool)this["DisplayUTCTimeStampInChatTranscript"];

        [ApplicationScopedSetting, DefaultSettingValue("True")]
        public bool EnableSyncServiceRead => (bool)this["EnableSyncServiceRead"];

        [ApplicationScopedSetting, DefaultSettingValue("100")]
        public int DefaultApiPageSize => (int)this["DefaultApiPageSize"];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string ConfigProvider => (string)this["ConfigProvider"];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string GoogleBotParticipantPrefix => (string)this["GoogleBotParticipantPrefix"];

        [ApplicationScopedSetting, DefaultSettingValue("00:05:00")]
        public TimeSpan CachedInteractionFreshnessDuration => (TimeSpan)this["CachedInteractionFreshnessDuration"];

        [ApplicationScopedSetting, DefaultSettingValue("01:00:00")]
        public TimeSpan DeletedConversationTimeToLive => (TimeSpan)this["DeletedConversationTimeToLive"];

        [ApplicationScopedSetting, DefaultSettingValue("01:00:00")]
        public TimeSpan InteractionForTranscriptProcessingLifetime => (TimeSpan)this["InteractionForTranscriptProcessingLifetime"];

        [ApplicationScopedSetting, DefaultSettingValue("3")]
        public int CriticalChatTagAttempts => (int)this["CriticalChatTagAttempts"];

        [ApplicationScopedSetting, DefaultSettingValue("500")]
        public int CriticalChatTagDelayInMilliseconds => (int)this["CriticalChatTagDelayInMilliseconds"];

        [ApplicationScopedSetting, DefaultSettingValue("24")]
        public double MaxAgeToFetchExistingInteractionsOnStartupInHours => (double)this["MaxAgeToFetchExistingInteractionsOnStartupInHours"];

        [ApplicationScopedSetting, DefaultSettingValue("00:00:02")]
        public TimeSpan TranscriptFetchDelay => (TimeSpan)this["TranscriptFetchDelay"];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool CacheUserTokens => (bool)this["CacheUserTokens"];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool LogApiRequestDurations => (bool)this["LogApiRequestDurations"];
    }
}
