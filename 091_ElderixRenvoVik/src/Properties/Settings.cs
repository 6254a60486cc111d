using System;
using System.Collections.Specialized;
using System.Configuration;

namespace Elderix.RenvoVik.Properties
{
    /// <summary>
    /// The service's application settings, by the names its code reads; the site's Web.config
    /// (applicationSettings, section Elderix.RenvoVik.Properties.Settings) overrides the defaults.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool AcdConvAsyncElasticUpdateEnabled => (bool)this[nameof(AcdConvAsyncElasticUpdateEnabled)];

        [ApplicationScopedSetting, DefaultSettingValue("1")]
        public int ActiveVoiceCallMaxMonthsToLookbackOnPeek => (int)this[nameof(ActiveVoiceCallMaxMonthsToLookbackOnPeek)];

        [ApplicationScopedSetting, DefaultSettingValue("00:00:30")]
        public TimeSpan AgentAcceptTimeout => (TimeSpan)this[nameof(AgentAcceptTimeout)];

        [ApplicationScopedSetting, DefaultSettingValue("1000")]
        public int AgentMonitorDelay => (int)this[nameof(AgentMonitorDelay)];

        [ApplicationScopedSetting, DefaultSettingValue("60")]
        public int AlarmRecheckTimerInSeconds => (int)this[nameof(AlarmRecheckTimerInSeconds)];

        [ApplicationScopedSetting, DefaultSettingValue("True")]
        public bool AlarmSendUpdateOnConfigItemChange => (bool)this[nameof(AlarmSendUpdateOnConfigItemChange)];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool AllowThirdPartyLogin => (bool)this[nameof(AllowThirdPartyLogin)];

        [ApplicationScopedSetting, DefaultSettingValue("True")]
        public bool CheckSecurityForAccountCodes => (bool)this[nameof(CheckSecurityForAccountCodes)];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string CommaSeparatedListOfLeadingANIDigitsToAbsorbDuringCallbacks => (string)this[nameof(CommaSeparatedListOfLeadingANIDigitsToAbsorbDuringCallbacks)];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string CommaSeparatedListOfPossiblePhonePrefixes => (string)this[nameof(CommaSeparatedListOfPossiblePhonePrefixes)];

        [ApplicationScopedSetting, DefaultSettingValue("500")]
        public int DefaultDelayBetweenMultipleOperations => (int)this[nameof(DefaultDelayBetweenMultipleOperations)];

        [ApplicationScopedSetting, DefaultSettingValue("1000")]
        public int DefaultMessageBufferSize => (int)this[nameof(DefaultMessageBufferSize)];

        [ApplicationScopedSetting, DefaultSettingValue("100")]
        public int DefaultPageSize => (int)this[nameof(DefaultPageSize)];

        [ApplicationScopedSetting, DefaultSettingValue("50")]
        public int DefaultSearchPageSize => (int)this[nameof(DefaultSearchPageSize)];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string DialAsIsExclusionList => (string)this[nameof(DialAsIsExclusionList)];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool DisableSignalRKeepAlive => (bool)this[nameof(DisableSignalRKeepAlive)];

        [ApplicationScopedSetting, DefaultSettingValue("10")]
        public int EmailDefaultMaxSizeLimitMB => (int)this[nameof(EmailDefaultMaxSizeLimitMB)];

        [ApplicationScopedSetting, DefaultSettingValue("50")]
        public int EmailMaxImagesToLoad => (int)this[nameof(EmailMaxImagesToLoad)];

        [ApplicationScopedSetting, DefaultSettingValue("100000")]
        public int EmailMaxReplyTemplateLength => (int)this[nameof(EmailMaxReplyTemplateLength)];

        [ApplicationScopedSetting, DefaultSettingValue("00:00:30")]
        public TimeSpan EmailMutexTimeout => (TimeSpan)this[nameof(EmailMutexTimeout)];

        [ApplicationScopedSetting, DefaultSettingValue("True")]
        public bool EmailUseSmtpSizeLimit => (bool)this[nameof(EmailUseSmtpSizeLimit)];

        [ApplicationScopedSetting, DefaultSettingValue("</html>,</body>")]
        public string EmailValidHtmlEnd => (string)this[nameof(EmailValidHtmlEnd)];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool EnableNextLinkUriHostReplacement => (bool)this[nameof(EnableNextLinkUriHostReplacement)];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string EnterpriseHostName => (string)this[nameof(EnterpriseHostName)];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool ForceExtNumberToBeInternal => (bool)this[nameof(ForceExtNumberToBeInternal)];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string LdapADsPathPipeDelimitedList => (string)this[nameof(LdapADsPathPipeDelimitedList)];

        [ApplicationScopedSetting, DefaultSettingValue("30")]
        public int MIRApiCallHttpTimeOutInSeconds => (int)this[nameof(MIRApiCallHttpTimeOutInSeconds)];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string NextLinkUriHostMatchCriteria => (string)this[nameof(NextLinkUriHostMatchCriteria)];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string NextLinkUriHostReplaceWith => (string)this[nameof(NextLinkUriHostReplaceWith)];

        [ApplicationScopedSetting, DefaultSettingValue("True")]
        public bool PreferLocalDialingOverInternational => (bool)this[nameof(PreferLocalDialingOverInternational)];

        [ApplicationScopedSetting, DefaultSettingValue("011")]
        public string PreferredIDDPrefix => (string)this[nameof(PreferredIDDPrefix)];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool ProcessBufferEventTraceEnabled => (bool)this[nameof(ProcessBufferEventTraceEnabled)];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool ProcessBufferEventTraceLogEventHandlerLogAlways => (bool)this[nameof(ProcessBufferEventTraceLogEventHandlerLogAlways)];

        [ApplicationScopedSetting, DefaultSettingValue("00:00:01")]
        public TimeSpan ProcessBufferEventTraceLogEventHandlerWarningThreshold => (TimeSpan)this[nameof(ProcessBufferEventTraceLogEventHandlerWarningThreshold)];

        [ApplicationScopedSetting, DefaultSettingValue("00:00:01")]
        public TimeSpan ProcessBufferEventTraceLogWarningThreshold => (TimeSpan)this[nameof(ProcessBufferEventTraceLogWarningThreshold)];

        [ApplicationScopedSetting, DefaultSettingValue("100")]
        public int ProcessDtmfQueueEveryXMilliseconds => (int)this[nameof(ProcessDtmfQueueEveryXMilliseconds)];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool QueueConvAsyncElasticUpdateEnabled => (bool)this[nameof(QueueConvAsyncElasticUpdateEnabled)];

        [ApplicationScopedSetting, DefaultSettingValue("True")]
        public bool RefreshMonitorsEnabled => (bool)this[nameof(RefreshMonitorsEnabled)];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool RelyOnARSDialRules => (bool)this[nameof(RelyOnARSDialRules)];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool RelyOnLightDialRules => (bool)this[nameof(RelyOnLightDialRules)];

        [ApplicationScopedSetting, DefaultSettingValue("<ArrayOfString />")]
        public StringCollection SearchExternalContacts => (StringCollection)this[nameof(SearchExternalContacts)];

        [ApplicationScopedSetting, DefaultSettingValue("00:01:50")]
        public TimeSpan SignalRConnectionTimeout => (TimeSpan)this[nameof(SignalRConnectionTimeout)];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool SignalRDebugLogging => (bool)this[nameof(SignalRDebugLogging)];

        [ApplicationScopedSetting, DefaultSettingValue("00:00:30")]
        public TimeSpan SignalRDisconnectTimeout => (TimeSpan)this[nameof(SignalRDisconnectTimeout)];

        [ApplicationScopedSetting, DefaultSettingValue("00:00:10")]
        public TimeSpan SignalRKeepAliveInterval => (TimeSpan)this[nameof(SignalRKeepAliveInterval)];

        [ApplicationScopedSetting, DefaultSettingValue("100")]
        public int SignalRRateLimit => (int)this[nameof(SignalRRateLimit)];

        [ApplicationScopedSetting, DefaultSettingValue("00:00:01")]
        public TimeSpan SignalRRateLimitTimeSpan => (TimeSpan)this[nameof(SignalRRateLimitTimeSpan)];

        [ApplicationScopedSetting, DefaultSettingValue("True")]
        public bool SignalRTransportForeverFrameEnabled => (bool)this[nameof(SignalRTransportForeverFrameEnabled)];

        [ApplicationScopedSetting, DefaultSettingValue("True")]
        public bool SignalRTransportLongPollingEnabled => (bool)this[nameof(SignalRTransportLongPollingEnabled)];

        [ApplicationScopedSetting, DefaultSettingValue("True")]
        public bool SignalRTransportServerSentEventsEnabled => (bool)this[nameof(SignalRTransportServerSentEventsEnabled)];

        [ApplicationScopedSetting, DefaultSettingValue("True")]
        public bool SignalRTransportWebSocketsEnabled => (bool)this[nameof(SignalRTransportWebSocketsEnabled)];

        [ApplicationScopedSetting, DefaultSettingValue("http://127.0.0.1/")]
        public string SmsServiceHostUrl => (string)this[nameof(SmsServiceHostUrl)];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string SqlConnectionString => (string)this[nameof(SqlConnectionString)];

        [ApplicationScopedSetting, DefaultSettingValue("00:00:30")]
        public TimeSpan StatisticsServiceTimeout => (TimeSpan)this[nameof(StatisticsServiceTimeout)];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool SwaggerEnableTryItOut => (bool)this[nameof(SwaggerEnableTryItOut)];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool SyncElderixVoiceAcdLogin => (bool)this[nameof(SyncElderixVoiceAcdLogin)];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool TreatADUsersAndGroupsLikeADContactsForOutboundInteractions => (bool)this[nameof(TreatADUsersAndGroupsLikeADContactsForOutboundInteractions)];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool UninstallPerformanceCountersOnStartup => (bool)this[nameof(UninstallPerformanceCountersOnStartup)];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string UrlRouteCacheExclusions => (string)this[nameof(UrlRouteCacheExclusions)];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool UseGravatar => (bool)this[nameof(UseGravatar)];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool WebIgniteReplyTemplatesLoadNameOnly => (bool)this[nameof(WebIgniteReplyTemplatesLoadNameOnly)];
    }
}
