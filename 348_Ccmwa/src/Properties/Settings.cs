using System;
using System.Configuration;

namespace Ccmwa.Properties
{
    /// <summary>
    /// The site's application settings, by the names its code reads; the site's Web.config
    /// (applicationSettings, section Ccmwa.Properties.Settings) overrides the defaults.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [ApplicationScopedSetting, DefaultSettingValue("00:00:30")]
        public TimeSpan RouterCompleteDuplicateTimeout => (TimeSpan)this[nameof(RouterCompleteDuplicateTimeout)];

        /// <summary>
        /// The SMS gateway (355, listening on 8095 by default) that SmsController hands messages to.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("http://127.0.0.1")]
        public string SmsServiceURL => (string)this[nameof(SmsServiceURL)];

        [ApplicationScopedSetting, DefaultSettingValue("8095")]
        public int SmsServicePort => (int)this[nameof(SmsServicePort)];

        /// <summary>
        /// How long SmsMessageCommand remembers an SMS id it has handled, so a resent one is ignored.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("01:00:00")]
        public TimeSpan SmsIdCacheExpiration => (TimeSpan)this[nameof(SmsIdCacheExpiration)];
    }
}
