using System.Configuration;

namespace JalreNo.Storage {
    /// <summary>
    /// Keeps settings in the per-user roaming and local exe configuration. The configuration is
    /// opened once and shared by every instance.
    /// </summary>
    public class AppSettingsStorage : IStorageSync
    {
        static Configuration configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);

        public void SetItem(string key, string value)
        {
            KeyValueConfigurationCollection settings = configFile.AppSettings.Settings;
            if (settings[key] == null)
            {
                // The changes stay in memory only; nothing here calls Save, so they are not
                // written to the file.
                settings.Add(key, value);
            }
            else
            {
                settings[key].Value = value;
            }
        }

        public string GetItem(string key)
        {
            return configFile.AppSettings.Settings[key]?.Value;
        }

        public void RemoveItem(string key)
        {
            configFile.AppSettings.Settings.Remove(key);
        }
    }
}
