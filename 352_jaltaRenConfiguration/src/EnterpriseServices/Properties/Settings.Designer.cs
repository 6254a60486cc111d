namespace jaltaRen.Configuration.EnterpriseServices.Properties {
    
    /// <summary>
    /// The enterprise services' application settings (section
    /// jaltaRen.Configuration.EnterpriseServices.Properties.Settings of the host's config): the
    /// data migration's command timeout, page size (0 moves each table in one piece) and the tables
    /// it skips; the SOAP compression defaults; the client's re-register intervals and WCF operation
    /// timeout; where support packages are kept; whether the data set cache skips its files on disk.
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
        public bool DisableDSCache {
            get {
                return ((bool)(this["DisableDSCache"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int DataMigrationCommandTimeOut {
            get {
                return ((int)(this["DataMigrationCommandTimeOut"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int NumberofRowsToMigrateataTime {
            get {
                return ((int)(this["NumberofRowsToMigrateataTime"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection DataMigrationExclusionList {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["DataMigrationExclusionList"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("GZip")]
        public string CompressionMode {
            get {
                return ((string)(this["CompressionMode"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Fast")]
        public string CompressionLevel {
            get {
                return ((string)(this["CompressionLevel"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int ReRegisterAfterFaultIntervalSeconds {
            get {
                return ((int)(this["ReRegisterAfterFaultIntervalSeconds"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("595")]
        public int ReRegisterDefaultMaxIntervalSeconds {
            get {
                return ((int)(this["ReRegisterDefaultMaxIntervalSeconds"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:01:00")]
        public global::System.TimeSpan DefaultClientWCFOperationalTimeout {
            get {
                return ((global::System.TimeSpan)(this["DefaultClientWCFOperationalTimeout"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool isPackageStoredInBackupFilePath {
            get {
                return ((bool)(this["isPackageStoredInBackupFilePath"]));
            }
        }
    }
}
