namespace jaltaRen.Configuration.BusinessObjects.Properties {
    
    /// <summary>
    /// The business objects' application settings (section
    /// jaltaRen.Configuration.BusinessObjects.Properties.Settings of the host's config); here the
    /// switch (MiXML) connection settings the media sync reads.
    /// </summary>
    [global::System.Configuration.SettingsProviderAttribute(typeof(global::System.Configuration.LocalFileSettingsProvider))]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DirectToPbx {
            get {
                return ((bool)(this["DirectToPbx"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string MisyncServiceIp {
            get {
                return ((string)(this["MisyncServiceIp"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("18000")]
        public int MixmlServicePort {
            get {
                return ((int)(this["MixmlServicePort"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MisyncServiceUseSsl {
            get {
                return ((bool)(this["MisyncServiceUseSsl"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:30")]
        public global::System.TimeSpan MisyncServiceStatusWaitTime {
            get {
                return ((global::System.TimeSpan)(this["MisyncServiceStatusWaitTime"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:05")]
        public global::System.TimeSpan MisyncServiceAfterStopWaitTime {
            get {
                return ((global::System.TimeSpan)(this["MisyncServiceAfterStopWaitTime"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:02:00")]
        public global::System.TimeSpan MisyncWebServiceTimeout {
            get {
                return ((global::System.TimeSpan)(this["MisyncWebServiceTimeout"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int MisyncNumRetries {
            get {
                return ((int)(this["MisyncNumRetries"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:30")]
        public global::System.TimeSpan MisyncRetryWait {
            get {
                return ((global::System.TimeSpan)(this["MisyncRetryWait"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:01")]
        public global::System.TimeSpan MisyncLoginWait {
            get {
                return ((global::System.TimeSpan)(this["MisyncLoginWait"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:01")]
        public global::System.TimeSpan MisyncLogoutWait {
            get {
                return ((global::System.TimeSpan)(this["MisyncLogoutWait"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:01:00")]
        public global::System.TimeSpan MisyncTickleInterval {
            get {
                return ((global::System.TimeSpan)(this["MisyncTickleInterval"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int MisyncMaxServiceIcpConnections {
            get {
                return ((int)(this["MisyncMaxServiceIcpConnections"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MisyncUseSearchTable {
            get {
                return ((bool)(this["MisyncUseSearchTable"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int MisyncSearchBlockSize {
            get {
                return ((int)(this["MisyncSearchBlockSize"]));
            }
        }
    }
}
