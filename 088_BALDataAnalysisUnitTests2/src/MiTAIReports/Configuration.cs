using System.Collections.Concurrent;

namespace jaltaRen.Configuration
{
    /// <summary>The settings a run may set for itself (runtime configuration), by name.</summary>
    public enum ConfigurationParameters
    {
        ElderixStatsCreditingMaximumDurationOfCallInSeconds = 1,
    }

    /// <summary>
    /// The runtime configuration: values a run adds for a setting and removes again; a setting
    /// not added has no value (null).
    /// </summary>
    public class Configuration
    {
        private readonly ConcurrentDictionary<ConfigurationParameters, string> mRuntimeConfiguration = new ConcurrentDictionary<ConfigurationParameters, string>();

        public static Configuration Instance { get; } = new Configuration();

        public void AddToRuntimeConfiguration(ConfigurationParameters parameter, string value)
        {
            mRuntimeConfiguration[parameter] = value;
        }

        public void RemoveFromRuntimeConfiguration(ConfigurationParameters parameter)
        {
            mRuntimeConfiguration.TryRemove(parameter, out _);
        }

        public string GetRuntimeConfiguration(ConfigurationParameters parameter)
        {
            return mRuntimeConfiguration.TryGetValue(parameter, out var value) ? value : null;
        }
    }
}
