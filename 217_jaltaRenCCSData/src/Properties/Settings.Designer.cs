namespace jaltaRen.CCS.Data.Properties {
    using jaltaRen.Framework.Common.Configuration;
    using jaltaRen.Framework.Common.Logging;
    using System;
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    [global::System.Configuration.SettingsProvider(typeof(jaltaRen.Framework.Common.Configuration.GlobalApplicationSettingsProvider))]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        static Settings() {
            try {
                Default.WatchConfiguration();
                _ = Default.DefaultSettingsInitializer;
            } catch (Exception ex) {
                Logger.Log(Level.Error, "Default.WatchConfiguration() failed " + ex, Array.Empty<object>());
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200")]
        public int ScrollResetThreshold {
            get {
                return ((int)(this["ScrollResetThreshold"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DefaultSettingsInitializer")]
        public string DefaultSettingsInitializer {
            get {
                var settingsInitializer = "DefaultSettingsInitializer";
                try {
                    settingsInitializer = this["DefaultSettingsInitializer"] as string;
                } catch (global::System.Configuration.SettingsPropertyNotFoundException) {
                }
                return settingsInitializer;
            }
        }
    }
}
