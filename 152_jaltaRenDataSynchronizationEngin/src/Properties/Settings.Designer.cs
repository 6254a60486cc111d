using System;
using jaltaRen.Framework.Common.Configuration;

namespace jaltaRen.DataSynchronizationEngine.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.2.0.0")]
    [global::System.Configuration.SettingsProviderAttribute(typeof(global::jaltaRen.Framework.Common.Configuration.GlobalApplicationSettingsProvider))]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance;

        static Settings() {
            defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
            
            #region VS Specific Startup Code And Events

            // Watch configuration for any changes.
            try
            {
                Default.WatchConfiguration();
                var defaultInitializer = Default.DefaultSettingsInitializer;
            }
            catch (Exception e) 
            {
                Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.ERR, @"Default.WatchConfiguration() failed " + e);
            }
            #endregion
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
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseCachedDataInsteadOfPBX {
            get {
                return ((bool)(this["UseCachedDataInsteadOfPBX"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:00")]
        public global::System.TimeSpan IterateTimeBeforeSleep {
            get {
                return ((global::System.TimeSpan)(this["IterateTimeBeforeSleep"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:00")]
        public global::System.TimeSpan IterateSleepTime {
            get {
                return ((global::System.TimeSpan)(this["IterateSleepTime"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("localhost")]
        public string EnterpriseAddress {
            get {
                return ((string)(this["EnterpriseAddress"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int NumLoginAttempts {
            get {
                return ((int)(this["NumLoginAttempts"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:10")]
        public global::System.TimeSpan WaitBetweenLoginAttempts {
            get {
                return ((global::System.TimeSpan)(this["WaitBetweenLoginAttempts"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3" +
            ".org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <str" +
            "ing>IQ</string>\r\n  <string>VWM</string>\r\n  <string>Port</string>\r\n  <string>IVR<" +
            "/string>\r\n  <string>6160</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection PortClues {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["PortClues"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CascadeAdUserNameChanges {
            get {
                return ((bool)(this["CascadeAdUserNameChanges"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AlignAgentAndEmployeeReporting {
            get {
                return ((bool)(this["AlignAgentAndEmployeeReporting"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseFirstNameLastNameOnCascadeAdUserNameChangesForExtensions {
            get {
                return ((bool)(this["UseFirstNameLastNameOnCascadeAdUserNameChangesForExtensions"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AlignLineUriAndEmployeeReporting {
            get {
                return ((bool)(this["AlignLineUriAndEmployeeReporting"]));
            }
        }
    }
}
