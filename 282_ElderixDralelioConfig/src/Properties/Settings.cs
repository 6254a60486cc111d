using System.Configuration;

namespace Elderix.DralelioConfig.Properties
{
    /// <summary>
    /// The site's application settings, by the names its code reads; the site's Web.config
    /// (applicationSettings, section Elderix.DralelioConfig.Properties.Settings) overrides the defaults.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [ApplicationScopedSetting, DefaultSettingValue("100")]
        public int DefaultPageSize => (int)this[nameof(DefaultPageSize)];

        [ApplicationScopedSetting, DefaultSettingValue("1000")]
        public int DefaultMessageBufferSize => (int)this[nameof(DefaultMessageBufferSize)];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool SignalRDebugLogging => (bool)this[nameof(SignalRDebugLogging)];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string SmsServiceHostUrl => (string)this[nameof(SmsServiceHostUrl)];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool SyncElderixVoiceAcdLogin => (bool)this[nameof(SyncElderixVoiceAcdLogin)];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string EnterpriseHostName => (string)this[nameof(EnterpriseHostName)];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string SqlConnectionString => (string)this[nameof(SqlConnectionString)];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool EnableNextLinkUriHostReplacement => (bool)this[nameof(EnableNextLinkUriHostReplacement)];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string NextLinkUriHostMatchCriteria => (string)this[nameof(NextLinkUriHostMatchCriteria)];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string NextLinkUriHostReplaceWith => (string)this[nameof(NextLinkUriHostReplaceWith)];

        [ApplicationScopedSetting, DefaultSettingValue("True")]
        public bool CheckSecurityForAccountCodes => (bool)this[nameof(CheckSecurityForAccountCodes)];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool ForceExtNumberToBeInternal => (bool)this[nameof(ForceExtNumberToBeInternal)];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool RelyOnARSDialRules => (bool)this[nameof(RelyOnARSDialRules)];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool RelyOnLightDialRules => (bool)this[nameof(RelyOnLightDialRules)];

        /// <summary>Pattern of the characters a search query may not hold.</summary>
        [ApplicationScopedSetting, DefaultSettingValue("[<>]")]
        public string InputValidationList => (string)this[nameof(InputValidationList)];
    }
}
