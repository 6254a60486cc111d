using System.Configuration;

namespace jaltaRen.Ivr.Common
{
    /// <summary>
    /// Every key is optional. Leaving one out falls back to the relative folder name in
    /// DefaultValue.
    /// </summary>
    public class ConfigurationSectionTelephony : ConfigurationSection
    {
        [ConfigurationProperty("DRIVER_PATH", DefaultValue = "Drivers", IsRequired = false)]
        public string DriverPath
        {
            get { return (string)this["DRIVER_PATH"]; }
            set { this["DRIVER_PATH"] = value; }
        }

        [ConfigurationProperty("CONTROLLER_PATH", DefaultValue = "Controllers", IsRequired = false)]
        public string ControllerPath
        {
            get { return (string)this["CONTROLLER_PATH"]; }
            set { this["CONTROLLER_PATH"] = value; }
        }

        [ConfigurationProperty("DISPATCHER_PATH", DefaultValue = "Dispatchers", IsRequired = false)]
        public string DispatcherPath
        {
            get { return (string)this["DISPATCHER_PATH"]; }
            set { this["DISPATCHER_PATH"] = value; }
        }
    }
}
