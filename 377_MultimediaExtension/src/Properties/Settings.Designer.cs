using jaltaRen.Framework.Common.Configuration;

namespace MultimediaExtension.Properties {
    
    
    [global::System.Configuration.SettingsProviderAttribute(typeof(global::jaltaRen.Framework.Common.Configuration.GlobalApplicationSettingsProvider))]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        static Settings()
        {
            try
            {
                defaultInstance.WatchConfiguration();
                var initValue = defaultInstance.DefaultSettingsInitializer;                
            }
            catch (global::System.Exception e)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, "Default.WatchConfiguration() failed " + e);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DefaultSettingsInitializer")]
        public string DefaultSettingsInitializer
        {
            get
            {
                string defaultSettingValue = "DefaultSettingsInitializer";
                try
                {
                    defaultSettingValue = this["DefaultSettingsInitializer"] as string;
                }
                catch (global::System.Configuration.SettingsPropertyNotFoundException e)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Debug, "Error getting default settings: {0}", e);
                }

                return defaultSettingValue;
            }            
        }
        
        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public double ServerOperationTimeOut {
            get {
                return ((double)(this["ServerOperationTimeOut"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int SelectedQueueMediaDelayInMS {
            get {
                return ((int)(this["SelectedQueueMediaDelayInMS"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("500")]
        public int BackgroundQueueMediaDelayInMS {
            get {
                return ((int)(this["BackgroundQueueMediaDelayInMS"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public string AgentTransferListRecordsPerPage {
            get {
                return ((string)(this["AgentTransferListRecordsPerPage"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:01")]
        public System.TimeSpan ShowDraftsTimer
        {
            get
            {
                return ((System.TimeSpan)(this["ShowDraftsTimer"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("120")]
        public int FailedBouncedEmailPollingCountInterval {
            get {
                return ((int)(this["FailedBouncedEmailPollingCountInterval"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableBrowserConsoleLogging {
            get {
                return ((bool)(this["EnableBrowserConsoleLogging"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SelectItemOnDequeue {
            get {
                return ((bool)(this["SelectItemOnDequeue"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoSelectionEnabled {
            get {
                return ((bool)(this["AutoSelectionEnabled"]));
            }
        }
    }
}
