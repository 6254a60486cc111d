/*
 * Reads each setting by key from the application config file's appSettings section.
 */
using System.Configuration;

namespace jaltaRen.Services.Collector
{
	public class ConfigFileConfigurationLoader : CollectorConfigurationLoader
	{
		public override string LoadConfigValue(string key)
		{
			return ConfigurationManager.AppSettings[key];
		}
	}
}
