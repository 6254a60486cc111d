namespace AppStart.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    [global::System.Configuration.SettingsProvider(typeof(jaltaRen.Framework.Common.Configuration.GlobalApplicationSettingsProvider))]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{22daf34a-4df5-40e3-92fd-384e607e3fb7}")]
        public string applicationId {
            get {
                return ((string)(this["applicationId"]));
            }
            set {
                this["applicationId"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ccmweb/applications/cccmanifest.xml")]
        public string manifestUri {
            get {
                return ((string)(this["manifestUri"]));
            }
            set {
                this["manifestUri"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Contact Center Client")]
        public string applicationName {
            get {
                return ((string)(this["applicationName"]));
            }
            set {
                this["applicationName"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/ZENVAFENWeb/webforms/help/rcdownloads.aspx")]
        public string ZENVAFENInstallLink {
            get {
                return ((string)(this["ZENVAFENInstallLink"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.microsoft.com/downloads/details.aspx?FamilyID=333325FD-AE52-4E35-B531-508D9" +
            "77D32A6&displaylang=en")]
        public string MicrosoftInstallLink {
            get {
                return ((string)(this["MicrosoftInstallLink"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int NumberOfTimesToWait15SecondsForUpdateToComplete {
            get {
                return ((int)(this["NumberOfTimesToWait15SecondsForUpdateToComplete"]));
            }
        }

        static Settings() {
            try {
                jaltaRen.Framework.Common.Configuration.ConfigurationExtensions.WatchConfiguration(Default);
                _ = Default.DefaultSettingsInitializer;
            } catch (global::System.Exception setupEx) {
                jaltaRen.Framework.Common.Logging.Logger.Log(
                    jaltaRen.Framework.Common.Logging.Level.Warning,
                    "Default.WatchConfiguration() failed " + setupEx
                );
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DefaultSettingsInitializer")]
        public string DefaultSettingsInitializer {
            get {
                string retVal = "DefaultSettingsInitializer";
                try {
                    retVal = this["DefaultSettingsInitializer"] as string;
                } catch (System.Configuration.SettingsPropertyNotFoundException) {
                }

                return retVal;
            }
        }
    }
}
