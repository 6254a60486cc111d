/*
 * Keeps string key/value pairs in the appSettings section of the per-user configuration file and
 * writes the file after every set or removal. All instances share one static configuration object,
 * so a value set through one instance is visible to the others.
 */
using System.Configuration;

namespace JalreNo.Storage {
    public class AppSettingsStorage : IStorageSync
    {
        static Configuration configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);

        public void SetItem(string key, string value)
        {
            KeyValueConfigurationCollection settings = configFile.AppSettings.Settings;
            // The indexer returns null for a missing key, which is what chooses adding over
            // updating.
            if (settings[key] == null)
            {
                // The change is made in memory first and written to the file below.
                settings.Add(key, value);
            }
            else
            {
                settings[key].Value = value;
            }
            // Saving with Modified writes only the settings that changed.
            configFile.Save(ConfigurationSaveMode.Modified);
        }

        public string GetItem(string key)
        {
            // Returns null when the key is not present.
            return configFile.AppSettings.Settings[key]?.Value;
        }

        public void RemoveItem(string key)
        {
            configFile.AppSettings.Settings.Remove(key);
            configFile.Save(ConfigurationSaveMode.Modified);
        }
    }
}
