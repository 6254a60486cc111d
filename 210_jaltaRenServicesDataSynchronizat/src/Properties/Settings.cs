/*
 * Application-scoped settings whose values come from GlobalApplicationSettingsProvider, exposed as
 * one synchronized instance through Default. The static constructor starts configuration watching
 * on that instance and reads DefaultSettingsInitializer once so values are loaded early. Any
 * failure there is logged as a warning instead of escaping, because an exception from a static
 * constructor would make the whole type unusable through TypeInitializationException.
 */
namespace jaltaRen.Services.DataSynchronizationService.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.2.0.0")]
    [global::System.Configuration.SettingsProviderAttribute(typeof(jaltaRen.Framework.Common.Configuration.GlobalApplicationSettingsProvider))]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// ApplicationSettingsBase.Synchronized returns a synchronized wrapper, and every caller of
        /// Default shares this one instance.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        static Settings()
        {
            try
            {
                jaltaRen.Framework.Common.Configuration.ConfigurationExtensions.WatchConfiguration( Default );
                // The read is discarded. It only makes the provider load the settings values
                // during type initialization.
                _ = Default.DefaultSettingsInitializer;
            }
            catch ( global::System.Exception ex )
            {
                jaltaRen.Framework.Common.Logging.Logger.Log( jaltaRen.Framework.Common.Logging.Level.Warning, "Default.WatchConfiguration() failed " + ex );
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DefaultSettingsInitializer")]
        public string DefaultSettingsInitializer {
            get {
                // This literal is returned only when the lookup throws
                // SettingsPropertyNotFoundException.
                string DefaultSetting = "DefaultSettingsInitializer";
                try {
                    // If the stored value exists but is not a string, `as` yields null and null is
                    // returned.
                    DefaultSetting = this["DefaultSettingsInitializer"] as string;
                }
                catch (global::System.Configuration.SettingsPropertyNotFoundException) {
                }
                return DefaultSetting;
            }
        }
    }
}
