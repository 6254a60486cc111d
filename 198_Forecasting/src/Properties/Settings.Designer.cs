namespace Forecasting.Properties {
    using jaltaRen.Framework.Common.Configuration;
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.Configuration.SettingsProviderAttribute(typeof(GlobalApplicationSettingsProvider))]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        static Settings() {
            try {
                Default.WatchConfiguration();
                var dmy = Default.DefaultSettingsInitializer;
            }
            catch (global::System.Exception e) {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.AppException, "Default.WatchConfiguration() failed " + e, new object[0]);
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DefaultSettingsInitializer")]
        public string DefaultSettingsInitializer {
            get {
                string key = "DefaultSettingsInitializer";
                try {
                    return this["DefaultSettingsInitializer"] as string;
                }
                catch (System.Configuration.SettingsPropertyNotFoundException) {
                }
                return key;
            }
        }
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
    }
}
