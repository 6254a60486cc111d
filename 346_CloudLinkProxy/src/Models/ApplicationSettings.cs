/*
 * Holds the proxy's configuration as plain settable properties with no defaults or checks of its
 * own: unset strings stay null, booleans false, numbers zero and TimeSpan values TimeSpan.Zero.
 * The name prefixes group the settings by the service or feature they configure, such as
 * enterprise host, Cloudlink, Dralelio, transcripts, sync and paging.
 */
using System;
namespace CloudLinkProxy.Models
{
    public class ApplicationSettings
    {
        public string EnterpriseHostName { get; set; }
        public string EnterpriseUrl { get; set; }

        public string CloudlinkClientId { get; set; }
        public string CloudlinkClientSecret { get; set; }
        public bool CloudlinkDaemonConfigured { get; set; }
        public string CloudlinkCloud { get; set; }
        public bool CloudlinkUseStage { get; set; }
        public string CloudlinkRouterVersion { get; set; }
        public string CloudlinkRouterServiceName { get; set; }
        public string CloudlinkWorkflowVersion { get; set; }
        public string CloudlinkWorkflowServiceName { get; set; }
        public string CloudlinkRouterSkillgroupId { get; set; }

        public string DralelioClientId { get; set; }
        public string DralelioClientSecret { get; set; }

        public TimeSpan SubscriptionLength { get; set; }
        public TimeSpan PingInterval { get; set; }
        public TimeSpan PingWaitTime { get; set; }
        public int MaxNumberOfQueuedMccInteractionsToReachCapacity { get; set; }

        public string DralelioAppId { get; set; }

        public TimeSpan EphemeralChatTranscriptDuration { get; set; }

        public bool DisplayTimeStampInChatTranscript { get; set; }
        public bool EnableSyncServiceRead { get; set; }
        public int DefaultApiPageSize { get; set; }
        /// <summary>
        /// ConfigProvider is a reference type here, so like the string settings it stays null when
        /// nothing sets it.
        /// </summary>
        public ConfigProvider ConfigProvider { get; set; }

        public string GoogleBotParticipantPrefix { get; set; }

        public TimeSpan CachedInteractionFreshnessDuration { get; set; }
        public TimeSpan DeletedConversationTimeToLive { get; set; }

        public TimeSpan InteractionForTranscriptProcessingLifetime { get; set; }

        public bool DisplayUTCTimeStampInChatTranscript { get; set; }
        public int GetCriticalChatTagAttempts { get; set; }
        /// <summary>
        /// Unlike the TimeSpan settings above, this delay is a plain int whose name gives its unit
        /// as milliseconds.
        /// </summary>
        public int GetCriticalChatTagDelayInMilliseconds { get; set; }
    }
}
