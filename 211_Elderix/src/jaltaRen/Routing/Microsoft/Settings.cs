using System.Configuration;
using System.Diagnostics;
using jaltaRen.Framework.Common.Configuration;

namespace jaltaRen.Routing.Microsoft
{
    /// <summary>The Lync call sessions' settings (application settings by these names, else the defaults).</summary>
    [SettingsProvider(typeof(GlobalApplicationSettingsProvider))]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("3")]
        public int MaximumNumberOfSupervisorsForOneCall
        {
            get { return (int)this["MaximumNumberOfSupervisorsForOneCall"]; }
        }

        /// <summary>The file (in each language's system prompts) a queued caller hears while an agent is offered the call.</summary>
        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("ringing.wav")]
        public string DefaultRingingFile
        {
            get { return (string)this["DefaultRingingFile"]; }
        }
    }
}
