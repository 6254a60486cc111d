namespace jaltaRen.Application.Data.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.2.0.0")]
    [global::System.Configuration.SettingsProviderAttribute(typeof(global::jaltaRen.Framework.Common.Configuration.GlobalApplicationSettingsProvider))]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        static Settings() {
            try {
                global::jaltaRen.Framework.Common.Configuration.ConfigurationExtensions.WatchConfiguration(Default);
                string initializer = Default.DefaultSettingsInitializer;
            }
            catch (global::System.Exception e) {
                global::jaltaRen.Framework.Common.Logging.Logger.Log(global::jaltaRen.Framework.Common.Logging.Level.Error, "Default.WatchConfiguration() failed " + e?.ToString());
            }
        }
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:10")]
        public global::System.TimeSpan CommandTimeOutInterval {
            get {
                return ((global::System.TimeSpan)(this["CommandTimeOutInterval"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ProcessAbandonedConversations {
            get {
                return ((bool)(this["ProcessAbandonedConversations"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CalculateInProcessTimeUpdates {
            get {
                return ((bool)(this["CalculateInProcessTimeUpdates"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:30")]
        public global::System.TimeSpan SyncDSYourSiteTimeout {
            get {
                return ((global::System.TimeSpan)(this["SyncDSYourSiteTimeout"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("tblConfig_DeleteTracking,tblConfig_VWM_ConditionBranches,tblConfig_VWM_PortGroup" +
            "s,tblCCS_Holiday,tblConfig_ANI")]
        public string ConfigChangesBlacklist {
            get {
                return ((string)(this["ConfigChangesBlacklist"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AuditPositionInIVQ {
            get {
                return ((bool)(this["AuditPositionInIVQ"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double MaximumMediaServerTimeUpdateLastDeltaDifference {
            get {
                return ((double)(this["MaximumMediaServerTimeUpdateLastDeltaDifference"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double MinimumMediaServerTimeUpdateCurrentDeltaDifference {
            get {
                return ((double)(this["MinimumMediaServerTimeUpdateCurrentDeltaDifference"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DefaultSettingsInitializer")]
        public string DefaultSettingsInitializer {
            get {
                string value = "DefaultSettingsInitializer";
                try {
                    value = this["DefaultSettingsInitializer"] as string;
                }
                catch (global::System.Configuration.SettingsPropertyNotFoundException) {
                }
                return value;
            }
        }
    }
}
