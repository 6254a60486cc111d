namespace jaltaRen.MbgConnector.Properties {
    using jaltaRen.Framework.Common.Configuration;
    using jaltaRen.Framework.Common.Logging;
    using System;
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    [global::System.Configuration.SettingsProviderAttribute(typeof(GlobalApplicationSettingsProvider))]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        static Settings() {
            try {
				defaultInstance.WatchConfiguration();
                _ = Settings.Default.DefaultSettingsInitializer;
            } catch (Exception ex) {
                Logger.Log(Level.Warning, "Default.WatchConfiguration() failed " + ex);
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DefaultSettingsInitializer")]
        public string DefaultSettingsInitializer {
            get {
                string configValue = "DefaultSettingsInitializer";
                try {
                    configValue = this["DefaultSettingsInitializer"] as string;
                } catch (global::System.Configuration.SettingsPropertyNotFoundException) {
                }
                return configValue;
            }
        }
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string LocalIpBinding {
            get {
                return ((string)(this["LocalIpBinding"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MisslLoggingLevel {
            get {
                return ((int)(this["MisslLoggingLevel"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseSslToCertificateAuthority {
            get {
                return ((bool)(this["UseSslToCertificateAuthority"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TunnelSslOut {
            get {
                return ((bool)(this["TunnelSslOut"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TunnelUseCertificate {
            get {
                return ((bool)(this["TunnelUseCertificate"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AutoPopulateNewConnectionWithCurrentMacAddress {
            get {
                return ((bool)(this["AutoPopulateNewConnectionWithCurrentMacAddress"]));
            }
        }
    }
}
