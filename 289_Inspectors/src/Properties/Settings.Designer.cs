namespace Inspectors.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.7.0.0")]
    [global::System.Configuration.SettingsProviderAttribute(typeof(jaltaRen.Framework.Common.Configuration.GlobalApplicationSettingsProvider))]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        static Settings() {
            try
            {
                global::jaltaRen.Framework.Common.Configuration.ConfigurationExtensions.WatchConfiguration(Default);
                _ = Default.DefaultSettingsInitializer;
            }
            catch (global::System.Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning,
                    "Default.WatchConfiguration() failed " + ex);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DefaultSettingsInitializer")]
        public string DefaultSettingsInitializer {
            get {
                try {
                    return ((string)(this["DefaultSettingsInitializer"]));
                } catch (global::System.Configuration.SettingsPropertyNotFoundException) {
                    return "DefaultSettingsInitializer";
                }
            }
        }
    }
}
