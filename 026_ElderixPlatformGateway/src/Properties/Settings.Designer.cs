using System;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.PlatformGateway.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    [global::System.Configuration.SettingsProviderAttribute(typeof(GlobalApplicationSettingsProvider))]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance;

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3." +
            "org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <stri" +
            "ng />\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection TrustedServers {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["TrustedServers"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3." +
            "org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <stri" +
            "ng />\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection TrustedSipPeers {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["TrustedSipPeers"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3." +
            "org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <stri" +
            "ng>API</string>\r\n  <string>CALL_UPDATE</string>\r\n  <string>CHANNEL_EXECUTE</string" +
            ">\r\n  <string>CHANNEL_HANGUP</string>\r\n  <string>CHANNEL_HANGUP_COMPLETE</string>\r" +
            "\n  <string>CHANNEL_HOLD                 </string>\r\n  <string>CHANNEL_OUTGOING</s" +
            "tring>\r\n  <string>CHANNEL_PROGRESS</string>\r\n  <string>CHANNEL_PROGRESS_MEDIA</st" +
            "ring>\r\n  <string>CHANNEL_STATE</string>\r\n  <string>CHANNEL_UNHOLD</string>\r\n  <stri" +
            "ng>CHANNEL_UNPARK</string>\r\n  <string>CHANNEL_UUID</string>\r\n  <string>CODEC</strin" +
            "g>\r\n  <string>HEARTBEAT</string>\r\n  <string>PRESENCE_IN</string>\r\n  <string>RECORD" +
            "_START</string>\r\n  <string>RECORD_STOP</string>\r\n  <string>RE_SCHEDULE</string>\r\n  " +
            "<string>SERVER_DISCONNECTED</string>\r\n  <string>SHUTDOWN</string>\r\n  <string>CHANNEL" +
            "_ORIGINATE</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection NIX_EVENT_LIST {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["NIX_EVENT_LIST"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TerminateWorkflowOnUserHangUp {
            get {
                return ((bool)(this["TerminateWorkflowOnUserHangUp"]));
            }
        }
        
        static Settings()
        {
            defaultInstance = ((Settings)(global::System.Configuration.SettingsBase.Synchronized(new Settings())));
            try
            {
                Default.WatchConfiguration();
                var x = Default.DefaultSettingsInitializer;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warn, "Default.WatchConfiguration() failed " + ex?.ToString());
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DefaultSettingsInitializer")]
        public string DefaultSettingsInitializer
        {
            get
            {
                string dsi = "DefaultSettingsInitializer";
                try
                {
                    dsi = this["DefaultSettingsInitializer"] as string;
                }
                catch (System.Configuration.SettingsPropertyNotFoundException)
                {
                    // not a big deal
                }
                return dsi;
            }
        }



    }
}
