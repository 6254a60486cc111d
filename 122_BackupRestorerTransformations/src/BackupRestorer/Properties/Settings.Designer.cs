namespace BackupRestorer.Properties {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.2.0.0")]
    [global::System.Configuration.SettingsProviderAttribute(typeof(jaltaRen.Framework.Common.Configuration.GlobalApplicationSettingsProvider))]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance;

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=.\\SQLEXPRESS;Initial Catalog=master;Integrated Security=True;Persis" +
            "t Security Info=False;Connect Timeout=30")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DefaultSQLExpressString {
            get {
                return ((string)(this["DefaultSQLExpressString"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool DisablePortsAfterRestore {
            get {
                return ((bool)(this["DisablePortsAfterRestore"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.or" +
            "g/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <s" +
            "tring>event_socket.conf.xml</string>\r\n  <string>xml_rpc.conf.xml</string>\r\n</" +
            "ArrayOfString>")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection FreeswitchConfExcludedFiles {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["FreeswitchConfExcludedFiles"]));
            }
        }
        
        static Settings()
        {
            defaultInstance = (Settings)global::System.Configuration.SettingsBase.Synchronized(new Settings());
            try {
                jaltaRen.Framework.Common.Configuration.ConfigurationExtensions.WatchConfiguration(Default);
                var _ = Default.DefaultSettingsInitializer;
            }
            catch (Exception e) {jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, $"Default.WatchConfiguration() failed {e}");}
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("DefaultSettingsInitializer")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DefaultSettingsInitializer {
            get {
                string pluginTypeName = "DefaultSettingsInitializer";
                try
                { pluginTypeName = this["DefaultSettingsInitializer"] as string; }
                catch (System.Configuration.SettingsPropertyNotFoundException) { }
                return pluginTypeName;
            }
        }
    }
}
