using System;
using System.Configuration;
using System.Diagnostics;

namespace Elderix.Routing.Multimedia.Properties
{
    /// <summary>
    /// The multimedia (chat, e-mail, SMS, open media) providers' application settings, read from the
    /// host's config file (section Elderix.Routing.Multimedia.Properties.Settings) with these
    /// defaults; the names and types are the ones the providers read.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"00:00:05")]
        public TimeSpan ChatConnector_ConnectionRetryDelay
        {
            get { return (TimeSpan)this["ChatConnector_ConnectionRetryDelay"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"00:00:01")]
        public TimeSpan Email_OutboundDelay
        {
            get { return (TimeSpan)this["Email_OutboundDelay"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"1")]
        public int Email_OutboundThreads
        {
            get { return (int)this["Email_OutboundThreads"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"False")]
        public bool EmailWorkflowHandler_AllowSameDestinationAsOriginator
        {
            get { return (bool)this["EmailWorkflowHandler_AllowSameDestinationAsOriginator"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"False")]
        public bool EmailWorkflowHandler_DestinationAsOriginator_CheckSmtp
        {
            get { return (bool)this["EmailWorkflowHandler_DestinationAsOriginator_CheckSmtp"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"8095")]
        public int GlobalMediaProvider_Port
        {
            get { return (int)this["GlobalMediaProvider_Port"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"http://127.0.0.1")]
        public string GlobalMediaProvider_URL
        {
            get { return (string)this["GlobalMediaProvider_URL"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"00:00:30")]
        public TimeSpan MediaProvider_DeleteRoomTimeout
        {
            get { return (TimeSpan)this["MediaProvider_DeleteRoomTimeout"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"00:00:30")]
        public TimeSpan MediaProvider_LastChatQueueTimeout
        {
            get { return (TimeSpan)this["MediaProvider_LastChatQueueTimeout"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"00:00:30")]
        public TimeSpan MediaProvider_SplitConversationTimeout
        {
            get { return (TimeSpan)this["MediaProvider_SplitConversationTimeout"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"00:00:30")]
        public TimeSpan SmsBroker_SmsMessageToCcmwaTimeout
        {
            get { return (TimeSpan)this["SmsBroker_SmsMessageToCcmwaTimeout"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"00:00:05")]
        public TimeSpan SmsServiceWrapper_CcmwaConnectionRecoveringDelay
        {
            get { return (TimeSpan)this["SmsServiceWrapper_CcmwaConnectionRecoveringDelay"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"00:00:30")]
        public TimeSpan SmsServiceWrapper_ExceptionThrownDelay
        {
            get { return (TimeSpan)this["SmsServiceWrapper_ExceptionThrownDelay"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"100")]
        public int SmsServiceWrapper_MaxMessagePerPulse
        {
            get { return (int)this["SmsServiceWrapper_MaxMessagePerPulse"]; }
        }

        /// <summary>How often the chat router asks the CloudLink proxy for its alarms.</summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"00:00:15")]
        public TimeSpan CloudlinkProxyAlarmMonitor_PulseInterval
        {
            get { return (TimeSpan)this["CloudlinkProxyAlarmMonitor_PulseInterval"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"00:00:05")]
        public TimeSpan SmsServiceWrapper_PulseInterval
        {
            get { return (TimeSpan)this["SmsServiceWrapper_PulseInterval"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"1.00:00:00")]
        public TimeSpan SmsServiceWrapper_SmsRetrievalPeriod
        {
            get { return (TimeSpan)this["SmsServiceWrapper_SmsRetrievalPeriod"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"8096")]
        public int SmsServiceWrapper_SmsServicePort
        {
            get { return (int)this["SmsServiceWrapper_SmsServicePort"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"http://127.0.0.1")]
        public string SmsServiceWrapper_SmsServiceURL
        {
            get { return (string)this["SmsServiceWrapper_SmsServiceURL"]; }
        }
    }
}
