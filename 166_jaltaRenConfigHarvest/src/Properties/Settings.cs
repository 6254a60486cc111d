namespace jaltaRen.ConfigHarvest.Properties {
    
    /// <summary>
    /// ConfigHarvest's application settings: the ZENVAFENData database the data context opens when
    /// it is given no connection.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=127.0.0.1;Initial Catalog=ZENVAFENData;Integrated Security=True")]
        public string ZENVAFENDataConnectionString {
            get {
                return ((string)(this["ZENVAFENDataConnectionString"]));
            }
        }
    }
}
