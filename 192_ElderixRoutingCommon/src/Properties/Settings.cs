using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;

namespace Elderix.Routing.Common.Properties
{
    /// <summary>
    /// The routing service's application settings, read from the host's config file
    /// (section Elderix.Routing.Common.Properties.Settings) with these defaults.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"True")]
        public bool AddAgentEmployeeMonitor
        {
            get { return (bool)this["AddAgentEmployeeMonitor"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"True")]
        public bool AddIVQMonitor
        {
            get { return (bool)this["AddIVQMonitor"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"5000")]
        public int AddingRealtimeMonitorsDelay
        {
            get { return (int)this["AddingRealtimeMonitorsDelay"]; }
        }

        /// <summary>Whether the router writes its conversation tracking events to SQL (349 Bindings loads the tracking module then).</summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"False")]
        public bool ConversationTrackingPersistance
        {
            get { return (bool)this["ConversationTrackingPersistance"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"30")]
        public int ConversationTrackingPurgeAfterNDays
        {
            get { return (int)this["ConversationTrackingPurgeAfterNDays"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"01:00:00")]
        public TimeSpan ConversationTrackingPurgeInterval
        {
            get { return (TimeSpan)this["ConversationTrackingPurgeInterval"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"00:00:30")]
        public TimeSpan DefaultTransferTimeout
        {
            get { return (TimeSpan)this["DefaultTransferTimeout"]; }
        }

        /// <summary>Seconds an HTTP post activity waits for its answer before the workflow resumes.</summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"30")]
        public int HttpPostActivityTimeout
        {
            get { return (int)this["HttpPostActivityTimeout"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"1000")]
        public int ExpiredConversationValidationLimit
        {
            get { return (int)this["ExpiredConversationValidationLimit"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"00:00:30")]
        public TimeSpan MassTransitResponseTimeout
        {
            get { return (TimeSpan)this["MassTransitResponseTimeout"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"<?xml version=""1.0"" encoding=""utf-16""?><ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" />")]
        public StringCollection NonReportableWorkflowTypes
        {
            get { return (StringCollection)this["NonReportableWorkflowTypes"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"500")]
        public int RealtimeStatsDelay
        {
            get { return (int)this["RealtimeStatsDelay"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"10")]
        public int RealtimeStatsRetries
        {
            get { return (int)this["RealtimeStatsRetries"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"00:00:05")]
        public TimeSpan RenvoVikHeartbeatInterval
        {
            get { return (TimeSpan)this["RenvoVikHeartbeatInterval"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"00:00:02")]
        public TimeSpan RenvoVikHeartbeatIntervalAfterNoPreviousResponse
        {
            get { return (TimeSpan)this["RenvoVikHeartbeatIntervalAfterNoPreviousResponse"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"00:00:30")]
        public TimeSpan Sms_DeleteRoomTimeout
        {
            get { return (TimeSpan)this["Sms_DeleteRoomTimeout"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"10000")]
        public int SpeechRecognitionTimeout
        {
            get { return (int)this["SpeechRecognitionTimeout"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"00:00:30")]
        public TimeSpan SubmitCallbackResponseTimeout
        {
            get { return (TimeSpan)this["SubmitCallbackResponseTimeout"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"5")]
        public int ZENVAFENRoutingDbAuditEveryXMinutes
        {
            get { return (int)this["ZENVAFENRoutingDbAuditEveryXMinutes"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"0")]
        public int ThrottleCallBackDelayInSeconds
        {
            get { return (int)this["ThrottleCallBackDelayInSeconds"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"False")]
        public bool EnableARSDigitsAddition
        {
            get { return (bool)this["EnableARSDigitsAddition"]; }
        }

        /// <summary>The event-socket port of each FreeSWITCH host the FreeSWITCH media provider connects to.</summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"8021")]
        public int FreeswitchEventSocketPort
        {
            get { return (int)this["FreeswitchEventSocketPort"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(@"ClueCon")]
        public string FreeswitchEventSocketPassword
        {
            get { return (string)this["FreeswitchEventSocketPassword"]; }
        }
    }
}
