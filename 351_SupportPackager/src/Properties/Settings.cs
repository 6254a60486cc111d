namespace SupportPackager.Properties {
    
    /// <summary>
    /// The support packager's application settings. Program only asks them to watch the
    /// configuration file; no setting is read by name.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
    }
}
