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
    }
}
