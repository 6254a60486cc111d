namespace AgentControlExtension.Properties
{
    
    
    [global::System.Configuration.SettingsProviderAttribute(typeof(global::jaltaRen.Framework.Common.Configuration.GlobalApplicationSettingsProvider))]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        static Settings()
        {
            defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
            try
            {
                global::jaltaRen.Framework.Common.Configuration.ConfigurationExtensions.WatchConfiguration(Default);
                // Make sure config is loaded to fix the dll dependency issue.
                var _ = Default.DefaultSettingsInitializer;
            }
            catch (global::System.Exception ex)
            {
                global::jaltaRen.Framework.Common.Logging.Logger.Log(global::jaltaRen.Framework.Common.Logging.Level.Error, "Default.WatchConfiguration() failed " + ex);
            }
        }
        private static Settings defaultInstance;

        /// <summary>
        /// The datasource for changes in config.
        /// If the setting doesn't have the ApplicationScopedSetting attribute, when Settings get accessed
        /// it will use the setting value of the user local config file instead.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DefaultSettingsInitializer")]
        public string DefaultSettingsInitializer {
            get {
                try
                {
                    return this["DefaultSettingsInitializer"] as string;
                }
                catch (global::System.Configuration.SettingsPropertyNotFoundException e)
                {
                    global::jaltaRen.Framework.Common.Logging.Logger.Log(this, global::jaltaRen.Framework.Common.Logging.Level.Debug, "Error getting default settings: {0}", e);
                    return "DefaultSettingsInitializer";
                }
            }
        }
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastUsername {
            get {
                return ((string)(this["LastUsername"]));
            }
            set {
                this["LastUsername"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastPassword {
            get {
                return ((string)(this["LastPassword"]));
            }
            set {
                this["LastPassword"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastServerAddress {
            get {
                return ((string)(this["LastServerAddress"]));
            }
            set {
                this["LastServerAddress"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RememberMe {
            get {
                return ((bool)(this["RememberMe"]));
            }
            set {
                this["RememberMe"] = value;
            }
        }
        
        /// <summary>
        /// If this option this set to True, the recent Agent Guide profile (Server profile or Local profile)
        /// will be displayed after sign-in.
        /// If this option is set to False, the recent Agent Guide profile (Server profile or Local profile)
        /// will not be displayed.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowAGPOnSignIn {
            get {
                return ((bool)(this["ShowAGPOnSignIn"]));
            }
            set {
                this["ShowAGPOnSignIn"] = value;
            }
        }
        
        /// <summary>
        /// Specify the maximum Selected Queues allowed in Login details
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("65")]
        public int MaxSelectedQueues {
            get {
                return ((int)(this["MaxSelectedQueues"]));
            }
        }
        
        /// <summary>
        /// Number of Agent-Transfer agents displayed in one dialog box. user can navigate
        /// to next set of agents by using the navigation buttons.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public string AgentTransferListRecordsPerPage {
            get {
                return ((string)(this["AgentTransferListRecordsPerPage"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("180")]
        public int MCDRequestHelpTimeout {
            get {
                return ((int)(this["MCDRequestHelpTimeout"]));
            }
        }
    }
}
