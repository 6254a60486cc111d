using jaltaRen.Framework.Common.Configuration;

namespace jaltaRen.Monitoring.ServerAgent.Properties
{
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    [global::System.Configuration.SettingsProviderAttribute(typeof(jaltaRen.Framework.Common.Configuration.GlobalApplicationSettingsProvider))]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        static Settings()
        {
            try
            {
                            Default.WatchConfiguration();
                var defaultSettingsInitializer = Default.DefaultSettingsInitializer;
            }
            catch(System.Exception ex)
            {
                 jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warn, "Default.WatchConfiguration() failed " + ex?.ToString());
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
        public global::System.TimeSpan ConfigRecheckInterval {
            get {
                return ((global::System.TimeSpan)(this["ConfigRecheckInterval"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:02:00")]
        public global::System.TimeSpan KeepAliveTimeOut {
            get {
                return ((global::System.TimeSpan)(this["KeepAliveTimeOut"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:01:00")]
        public global::System.TimeSpan ServiceCommandWaitInterval {
            get {
                return ((global::System.TimeSpan)(this["ServiceCommandWaitInterval"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:10")]
        public global::System.TimeSpan AlarmInterval {
            get {
                return ((global::System.TimeSpan)(this["AlarmInterval"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:10")]
        public global::System.TimeSpan ServiceCheckInterval {
            get {
                return ((global::System.TimeSpan)(this["ServiceCheckInterval"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3." +
            "org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <strin" +
            "g>jaltaRen Config Service</string>\r\n  <string>DataProcessorService</string>\r\n  <s" +
            "tring>jaltaRen .Net Enterprise Server</string>\r\n  <string>jaltaRen Collector S" +
            "ervice (v5)</string>\r\n  <string>jaltaRen Data Synchronization Service</string>\r\n<" +
            "/ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection TestAppServiceMonitorList {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["TestAppServiceMonitorList"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:01:00")]
        public global::System.TimeSpan DebounceWindowDuration {
            get {
                return ((global::System.TimeSpan)(this["DebounceWindowDuration"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:00.2000000")]
        public global::System.TimeSpan PostKillSleep {
            get {
                return ((global::System.TimeSpan)(this["PostKillSleep"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:05")]
        public global::System.TimeSpan IgnoreUnregisterExpiry {
            get {
                return ((global::System.TimeSpan)(this["IgnoreUnregisterExpiry"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1.00:00:00")]
        public global::System.TimeSpan AlarmTimeout {
            get {
                return ((global::System.TimeSpan)(this["AlarmTimeout"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:15")]
        public global::System.TimeSpan GeneralAlarmsCheckInterval {
            get {
                return ((global::System.TimeSpan)(this["GeneralAlarmsCheckInterval"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("75")]
        public int DatabaseDiskSizePercentageThreshold {
            get {
                return ((int)(this["DatabaseDiskSizePercentageThreshold"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DefaultSettingsInitializer")]
        public string DefaultSettingsInitializer {
            get {
                string defaultValue = "DefaultSettingsInitializer";
                try
                {
                    defaultValue = this["DefaultSettingsInitializer"] as string;
                }
                catch(global::System.Configuration.SettingsPropertyNotFoundException)
                {
                }
                return defaultValue;
            }
        }
    }
}
