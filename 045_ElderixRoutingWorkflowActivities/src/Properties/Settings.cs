using System;
using System.Configuration;
using System.Diagnostics;

namespace Elderix.Routing.Workflow.Activities.Properties
{
    /// <summary>
    /// The activities' application settings, read from the host's config file
    /// (section Elderix.Routing.Workflow.Activities.Properties.Settings) with these defaults.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("True")]
        public bool ActivityBounceProtectedEnabled
        {
            get { return (bool)this["ActivityBounceProtectedEnabled"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("False")]
        public bool BounceProtectionEmailActivityAllowSendToOnlyExternalAddresses
        {
            get { return (bool)this["BounceProtectionEmailActivityAllowSendToOnlyExternalAddresses"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("00:05:00")]
        public TimeSpan BounceProtectionListAuditInterval
        {
            get { return (TimeSpan)this["BounceProtectionListAuditInterval"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("00:01:00")]
        public TimeSpan BounceProtectionTimeout
        {
            get { return (TimeSpan)this["BounceProtectionTimeout"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("50")]
        public int MaxGoToHits
        {
            get { return (int)this["MaxGoToHits"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0")]
        public int OfferToAgentDelay
        {
            get { return (int)this["OfferToAgentDelay"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("False")]
        public bool PersistCallbackVariables
        {
            get { return (bool)this["PersistCallbackVariables"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("00:00:30")]
        public TimeSpan QueryActivityTimeout
        {
            get { return (TimeSpan)this["QueryActivityTimeout"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("False")]
        public bool ShowLoggingOfParameters
        {
            get { return (bool)this["ShowLoggingOfParameters"]; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("1000")]
        public int VariableLoggingLineLengthLimit
        {
            get { return (int)this["VariableLoggingLineLengthLimit"]; }
        }
    }
}
