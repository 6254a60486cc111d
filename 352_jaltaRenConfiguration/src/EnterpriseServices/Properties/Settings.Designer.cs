namespace jaltaRen.Configuration.EnterpriseServices.Properties {
    
    /// <summary>
    /// The enterprise services' application settings (section
    /// jaltaRen.Configuration.EnterpriseServices.Properties.Settings of the host's config): the
    /// data migration's command timeout, page size (0 moves each table in one piece) and the tables
    /// it skips.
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
    }
}
