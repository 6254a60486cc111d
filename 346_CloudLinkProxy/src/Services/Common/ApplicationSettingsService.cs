/*
 * Builds a new ApplicationSettings snapshot on every GetSettings call by reading local
 * Settings.Default values, jaltaRen Server and Common values, CloudLinkGlobalSettings, and the
 * client credentials from AuthenticationUtil. Most getters apply a rule on the way out: a default
 * when the value is blank, a fallback source, or a lower bound that is logged and replaced.
 * SaveSettings writes only to Server. Because the client id and secret getters prefer a non-empty
 * Settings.Default value, saving new credentials has no visible effect while a local value is set.
 * Nothing is cached, so edits to the sources show up on the next GetSettings call.
 */
using CloudLinkProxy.Models;
using CloudLinkProxy.Properties;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.CloudLink;
using System;

namespace CloudLinkProxy.Services.Common
{
    public class ApplicationSettingsService : IApplicationSettingsService
    {
        public ApplicationSettings GetSettings()
        {
            // The credentials are fetched again on every call, just like the other fields.
            var dralelioCredentials = AuthenticationUtil.GetClientCredentials();

            return new ApplicationSettings
            {
                EnterpriseHostName = GetEnterpriseHostName(),
                EnterpriseUrl = GetEnterpriseUrl(),
                CloudlinkClientId = GetCloudlinkClientId(),
                CloudlinkClientSecret = GetCloudlinkClientSecret(),
                CloudlinkDaemonConfigured = GetCloudlinkDaemonConfigured(),
                CloudlinkCloud = GetCloudlinkCloud(),
                CloudlinkUseStage = GetCloudlinkUseStage(),
                CloudlinkRouterVersion = GetCloudlinkRouterVersion(),
                CloudlinkRouterServiceName = GetCloudlinkRouterServiceName(),
                CloudlinkRouterSkillgroupId = GetCloudlinkRouterSkillgroupId(),
                CloudlinkWorkflowVersion = GetCloudlinkWorkflowVersion(),
                CloudlinkWorkflowServiceName = GetCloudlinkWorkflowServiceName(),
                DralelioClientId = dralelioCredentials.ClientId,
                DralelioClientSecret = dralelioCredentials.ClientSecret,
                SubscriptionLength = GetSubscriptionLength(),
                PingInterval = GetPingInterval(),
                PingWaitTime = GetPingWaitTime(),
                MaxNumberOfQueuedMccInteractionsToReachCapacity =
                    GetMaxNumberOfQueuedMccInteractionsToReachCapacity(),
                DralelioAppId = GetDralelioAppId(),
                EphemeralChatTranscriptDuration = GetEphemeralChatTranscriptDuration(),
                DisplayTimeStampInChatTranscript = GetDisplayTimeStampInChatTranscript(),
                EnableSyncServiceRead = GetEnableSyncServiceRead(),
                DefaultApiPageSize = GetDefaultApiPageSize(),
                ConfigProvider = GetConfigProvider(),
                GoogleBotParticipantPrefix = GetGoogleBotParticipantPrefix(),
                CachedInteractionFreshnessDuration = GetCachedInteractionFreshnessDuration(),
                DeletedConversationTimeToLive = GetDeletedConversationTimeToLive(),
                InteractionForTranscriptProcessingLifetime = GetInteractionForTranscriptProcessingLifetime(),
                DisplayUTCTimeStampInChatTranscript = GetUTCTimeStamp(),
                GetCriticalChatTagAttempts = GetCriticalChatTagAttempts(),
                GetCriticalChatTagDelayInMilliseconds = GetCriticalChatTagDelayInMilliseconds()
            };
        }

        /// <summary>
        /// A null client id or secret is skipped, so a partial update keeps the stored value. An
        /// empty string is not null and is written. The daemon flag is a bool and is always
        /// written.
        /// </summary>
        public void SaveSettings(ApplicationSettings settings)
        {
            if (settings.CloudlinkClientId != null)
            {
                SetCloudlinkClientId(settings.CloudlinkClientId);
            }
            if (settings.CloudlinkClientSecret != null)
            {
                SetCloudlinkClientSecret(settings.CloudlinkClientSecret);
            }
            SetCloudlinkDaemonConfigured(settings.CloudlinkDaemonConfigured);
        }

        public bool HasCloudlinkCredentials()
        {
            // Both values go through the same fallbacks as GetSettings, so a value held in either
            // Settings.Default or Server counts, and both must be non-empty.
            return !string.IsNullOrEmpty(GetCloudlinkClientId()) &&
                   !string.IsNullOrEmpty(GetCloudlinkClientSecret());
        }

        private static string GetEnterpriseUrl()
        {
            return string.Format("http{0}://{1}", jaltaRen.BAL.Settings.Common.SSL ? "s" : string.Empty, GetEnterpriseHostName());
        }

        private static string GetEnterpriseHostName()
        {
            // The local host name wins when non-empty; otherwise the enterprise IP address from
            // Common is used.
            return !string.IsNullOrEmpty(Settings.Default.EnterpriseHostName)
                ? Settings.Default.EnterpriseHostName
                : jaltaRen.BAL.Settings.Common.EnterpriseIPAddress;
        }

        private static string GetCloudlinkClientId()
        {
            // A non-empty local setting overrides the Server value that SaveSettings writes.
            return string.IsNullOrEmpty(Settings.Default.CloudlinkClientId)
                ? Server.CloudlinkClientId
                : Settings.Default.CloudlinkClientId;
        }

        private static string GetCloudlinkClientSecret()
        {
            return string.IsNullOrEmpty(Settings.Default.CloudlinkClientSecret)
                ? Server.CloudlinkClientSecret
                : Settings.Default.CloudlinkClientSecret;
        }

        private static bool GetCloudlinkDaemonConfigured()
        {
            // Works as a logical OR: the result is true if either source is true, so a false local
            // setting never overrides a true value on Server.
            return Settings.Default.CloudlinkDaemonConfigured
                ? Settings.Default.CloudlinkDaemonConfigured
                : Server.CloudlinkDaemonConfigured;
        }

        private static string GetCloudlinkCloud()
        {
            // A blank global cloud name becomes "public".
            return string.IsNullOrEmpty(CloudLinkGlobalSettings.CloudLinkCloud) ? "public" :
                CloudLinkGlobalSettings.CloudLinkCloud;
        }

        /// <summary>
        /// Unlike the daemon flag, this has no Server fallback and comes only from the local
        /// setting.
        /// </summary>
        private static bool GetCloudlinkUseStage()
        {
            return Settings.Default.CloudlinkUseStage;
        }

        private static TimeSpan GetSubscriptionLength()
        {
            var result = Settings.Default.SubscriptionLength;
            // Any value under one second, including zero and negative spans, is logged and
            // replaced with a full day; for example, 500 ms becomes 1 day, while exactly 1 s is
            // kept.
            if (result < TimeSpan.FromSeconds(1))
            {
                Logger.Log(Level.ERROR, "SubscriptionLength setting was incorrect (interval too small: {0}), it was reset to 1 Day",
                    result);
                result = TimeSpan.FromDays(1);
            }
            return result;
        }

        private static TimeSpan GetPingWaitTime()
        {
            return Settings.Default.PingWaitTime;
        }

        private static TimeSpan GetPingInterval()
        {
            return Settings.Default.PingInterval;
        }

        private static int GetMaxNumberOfQueuedMccInteractionsToReachCapacity()
        {
            return Settings.Default.MaxNumberOfQueuedMccInteractionsToReachCapacity;
        }

        private static int GetDefaultApiPageSize()
        {
            // Sets a floor of 10; for example, 5 and 0 both give 10, 10 stays 10, and 50 stays 50.
            return Settings.Default.DefaultApiPageSize <= 10 ? 10 : Settings.Default.DefaultApiPageSize;
        }

        private static string GetDralelioAppId()
        {
            return CloudLinkGlobalSettings.DralelioAppId;
        }

        /// <summary>
        /// A blank local value falls back to a fixed default here. The router service name,
        /// workflow version, workflow service name and skill group getters below follow the same
        /// pattern.
        /// </summary>
        private static string GetCloudlinkRouterVersion()
        {
            return string.IsNullOrEmpty(Settings.Default.CloudlinkRouterVersion)
                ? "2018-03-03"
                : Settings.Default.CloudlinkRouterVersion;
        }

        private static string GetCloudlinkRouterServiceName()
        {
            return string.IsNullOrEmpty(Settings.Default.CloudlinkRouterServiceName)
                ? "router"
                : Settings.Default.CloudlinkRouterServiceName;
        }

        private static string GetCloudlinkWorkflowVersion()
        {
            return string.IsNullOrEmpty(Settings.Default.CloudlinkWorkflowVersion)
                ? "2017-09-01"
                : Settings.Default.CloudlinkWorkflowVersion;
        }

        private static string GetCloudlinkWorkflowServiceName()
        {
            return string.IsNullOrEmpty(Settings.Default.CloudlinkWorkflowServiceName)
                ? "workflow"
                : Settings.Default.CloudlinkWorkflowServiceName;
        }

        private static string GetCloudlinkRouterSkillgroupId()
        {
            return string.IsNullOrEmpty(Settings.Default.CloudlinkRouterSkillgroupId) ? "DraleLioBusiness" : Settings.Default.CloudlinkRouterSkillgroupId;
        }

        private static TimeSpan GetEphemeralChatTranscriptDuration()
        {
            var result = Settings.Default.EphemeralChatTranscriptDuration;
            // Values under 30 seconds are clamped to exactly 30 s rather than reset to a large
            // value; for example, 20 s becomes 30 s and 45 s is kept.
            if (result < TimeSpan.FromSeconds(30))
            {                                
                Logger.Log(Level.ERROR,
                    "EphemeralChatTranscriptDuration setting was incorrect (interval too small: {0}), it was reset to the minimum allowed (30 seconds)",
                    result);
                result = TimeSpan.FromSeconds(30);
            }
            return result;        
        }

        private static bool GetEnableSyncServiceRead()
        {
            return Settings.Default.EnableSyncServiceRead;
        }

        private static bool GetDisplayTimeStampInChatTranscript()
        {
            return Settings.Default.DisplayTimeStampInChatTranscript;
        }

        /// <summary>
        /// This setter and the two after it write only to Server, never to Settings.Default, which
        /// is why a local value can hide what was saved.
        /// </summary>
        private static void SetCloudlinkClientId(string cloudlinkClientId)
        {
            Server.CloudlinkClientId = cloudlinkClientId;
        }

        private static void SetCloudlinkClientSecret(string cloudlinkClientSecret)
        {
            Server.CloudlinkClientSecret = cloudlinkClientSecret;
        }

        private static void SetCloudlinkDaemonConfigured(bool cloudlinkDaemonConfigured)
        {
            Server.CloudlinkDaemonConfigured = cloudlinkDaemonConfigured;
        }

        private static ConfigProvider GetConfigProvider()
        {
            var result = ConfigProvider.RenvoVik;
            ConfigProvider parsedProvider;
            // Defaults to RenvoVik when the setting is empty or does not match a member name.
            // Matching ignores case, so "renvovik" parses.
            if (!string.IsNullOrEmpty(Settings.Default.ConfigProvider) &&
                Enum.TryParse(Settings.Default.ConfigProvider, true, out parsedProvider))
            {
                // Enum.TryParse also accepts numeric text such as "2" and yields that underlying
                // value even if no member defines it.
                result = parsedProvider;
            }
            return result;
        }

        private static string GetGoogleBotParticipantPrefix()
        {
            // A blank setting falls back to the fixed prefix.
            return string.IsNullOrEmpty(Settings.Default.GoogleBotParticipantPrefix)
                ? "clcc-bot-"
                : Settings.Default.GoogleBotParticipantPrefix;
        }

        /// <summary>
        /// This getter and the remaining ones pass values through unchanged, with no lower bound,
        /// so zero or negative settings reach callers as they are.
        /// </summary>
        private static TimeSpan GetCachedInteractionFreshnessDuration()
        {
            return Settings.Default.CachedInteractionFreshnessDuration;
        }

        private static TimeSpan GetDeletedConversationTimeToLive()
        {
            return Settings.Default.DeletedConversationTimeToLive;
        }

        private static bool GetUTCTimeStamp()
        {
            return Settings.Default.DisplayUTCTimeStampInChatTranscript;
        }

        private static int GetCriticalChatTagAttempts()
        {
            return Settings.Default.CriticalChatTagAttempts;
        }

        private static int GetCriticalChatTagDelayInMilliseconds()
        {
            return Settings.Default.CriticalChatTagDelayInMilliseconds;
        }

        private static TimeSpan GetInteractionForTranscriptProcessingLifetime()
        {
            return Settings.Default.InteractionForTranscriptProcessingLifetime;
        }
    }
}
