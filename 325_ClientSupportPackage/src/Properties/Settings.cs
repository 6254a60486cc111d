namespace ClientSupportPackage.Properties {
    
    /// <summary>
    /// Written from its callers: the package wizard's application settings (App.config's
    /// applicationSettings section overrides each default).
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"ClientSupportPackage.zip")]
        public string DefaultPackageFileName {
            get {
                return ((string)(this["DefaultPackageFileName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"jaltaRen Client Support Package")]
        public string DefaultPackageFolder {
            get {
                return ((string)(this["DefaultPackageFolder"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"ClientSupportPackageReport.html")]
        public string ReportFileName {
            get {
                return ((string)(this["ReportFileName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"ClientSupportPackageTemp")]
        public string TemporaryWorkingFolder {
            get {
                return ((string)(this["TemporaryWorkingFolder"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"ftp://127.0.0.1/")]
        public string FTPServer {
            get {
                return ((string)(this["FTPServer"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"anonymous")]
        public string FTPUsername {
            get {
                return ((string)(this["FTPUsername"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"")]
        public string FTPPassword {
            get {
                return ((string)(this["FTPPassword"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"1000")]
        public int PingTimeout {
            get {
                return ((int)(this["PingTimeout"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"jaltaRen\MiAUDIO\Logs")]
        public string MiAUDIOLogsFolder {
            get {
                return ((string)(this["MiAUDIOLogsFolder"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"Contact Center Client")]
        public string ContactCenterClientDirectory {
            get {
                return ((string)(this["ContactCenterClientDirectory"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"MiAudio Emulation Server\Logs")]
        public string MiAUDIOServiceDirectory {
            get {
                return ((string)(this["MiAUDIOServiceDirectory"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"Software\jaltaRen Software Inc\AED")]
        public string CyberAEDRegistryKey {
            get {
                return ((string)(this["CyberAEDRegistryKey"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common")]
        public string jaltaRenCommonRegKey {
            get {
                return ((string)(this["jaltaRenCommonRegKey"]));
            }
        }
    }
}
