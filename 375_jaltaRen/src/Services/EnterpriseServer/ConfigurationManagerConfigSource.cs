/*
 * Reads configuration values by key from appSettings through ConfigurationManager, returning null
 * for absent keys.
 */
using System.Configuration;
using jaltaRen.Configuration;

namespace jaltaRen.Services.EnterpriseServer
{
    public class ConfigurationManagerConfigSource : ConfigurationSource
    {
        public string GetValue(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }
}
