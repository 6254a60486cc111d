using System;
using System.Collections.Specialized;
using System.Configuration;

namespace YourSiteExplorer.Properties
{
    /// <summary>
    /// The explorer's application settings (the designer class that went missing), with the
    /// settings its forms and pages read; App.config's applicationSettings section may override
    /// each. Program.Main watches them for changes.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>The cultures a section is offered in unless App.config names others: English.</summary>
        private const string EnglishOnly = "<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><string>en</string></ArrayOfString>";

        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [ApplicationScopedSetting, DefaultSettingValue("00:00:30")]
        public TimeSpan AlarmRefreshFrequency => (TimeSpan)this["AlarmRefreshFrequency"];

        [ApplicationScopedSetting, DefaultSettingValue("00:00:01")]
        public TimeSpan CategoryPageDataSourceChangedTimerInterval => (TimeSpan)this["CategoryPageDataSourceChangedTimerInterval"];

        [ApplicationScopedSetting, DefaultSettingValue("1500")]
        public double DefaultMemoryUsageThresholdMBytes => (double)this["DefaultMemoryUsageThresholdMBytes"];

        [ApplicationScopedSetting, DefaultSettingValue("10485760")]
        public long MaxByteSongThreshold => (long)this["MaxByteSongThreshold"];

        [ApplicationScopedSetting, DefaultSettingValue("60000")]
        public int SyncTimerPerServerInMS => (int)this["SyncTimerPerServerInMS"];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool EnableMccAgentWorkflows => (bool)this["EnableMccAgentWorkflows"];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool EnableOutboundRouting => (bool)this["EnableOutboundRouting"];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool EnableResponseRouting => (bool)this["EnableResponseRouting"];

        /// <summary>The help site's base address; the page's topic follows after '#'.</summary>
        [ApplicationScopedSetting, DefaultSettingValue("http://127.0.0.1/help/")]
        public string ContextSensitiveHelpBaseUri => (string)this["ContextSensitiveHelpBaseUri"];

        /// <summary>Format with the host suffix, the client id and the escaped callback address.</summary>
        [ApplicationScopedSetting, DefaultSettingValue("http://127.0.0.1/cloudlink{0}/authorize?client_id={1}&redirect_uri={2}")]
        public string CloudlinkClientConnectionUri => (string)this["CloudlinkClientConnectionUri"];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string DraleLioCloudlinkClientId => (string)this["DraleLioCloudlinkClientId"];

        /// <summary>Cultures (name or two-letter language) that the YourSite pages are offered in.</summary>
        [ApplicationScopedSetting, DefaultSettingValue(EnglishOnly)]
        public StringCollection YourSiteAllowedCultures => (StringCollection)this["YourSiteAllowedCultures"];

        [ApplicationScopedSetting, DefaultSettingValue(EnglishOnly)]
        public StringCollection CallAccountingAllowedCultures => (StringCollection)this["CallAccountingAllowedCultures"];

        [ApplicationScopedSetting, DefaultSettingValue(EnglishOnly)]
        public StringCollection SchedulingAllowedCultures => (StringCollection)this["SchedulingAllowedCultures"];

        [ApplicationScopedSetting, DefaultSettingValue(EnglishOnly)]
        public StringCollection IQAllowedCultures => (StringCollection)this["IQAllowedCultures"];

        [ApplicationScopedSetting, DefaultSettingValue(EnglishOnly)]
        public StringCollection MultimediaAllowedCultures => (StringCollection)this["MultimediaAllowedCultures"];
    }
}
