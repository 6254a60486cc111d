/*
 * Adds a static constructor to the generated settings class that starts configuration watching on
 * the shared Default instance and reads DefaultSettingsInitializer. Settings values are supplied
 * through GlobalApplicationSettingsProvider.
 */
namespace Elderix.Routing.Workflow.Presentation.Properties
{
    using System;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.Common.Configuration;
    using System.Configuration;
    
    [System.Configuration.SettingsProviderAttribute(typeof(GlobalApplicationSettingsProvider))]
    internal sealed partial class Settings
    {
        static Settings()
        {
            try
            {
                Settings.Default.WatchConfiguration();
                var initializerFunction = Settings.Default.DefaultSettingsInitializer;
            }
            catch (Exception ex)
            {
                // Catching here keeps an exception out of the type initializer, where it would
                // surface as a TypeInitializationException on every later use of Settings.
                Logger.Log(Level.Error, "Default.WatchConfiguration() failed " + ex?.ToString());
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DefaultSettingsInitializer")]
        public string DefaultSettingsInitializer
        {
            get
            {
                string initializer = "DefaultSettingsInitializer";
                try
                {
                    // A missing property throws and leaves the default name in place, and a value
                    // that is not a string yields null through the as cast.
                    initializer = this["DefaultSettingsInitializer"] as string;
                }
                catch (SettingsPropertyNotFoundException)
                {
                }
                return initializer;
            }
        }
    }
}
