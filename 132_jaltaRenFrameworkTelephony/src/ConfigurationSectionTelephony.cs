/*
 * Exposes three optional folder names for drivers, controllers and dispatchers, read from a custom
 * .config section. Each property reads and writes through the ConfigurationSection indexer, keyed
 * by its attribute name.
 */
using System.Configuration;

namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// This section can be used for any sort of basic custom section in the .config.
    /// </summary>
    public class ConfigurationSectionTelephony : ConfigurationSection
    {
        #region Properties
        
        /// <summary>
        /// The indexer key must match this attribute name exactly, and DefaultValue is what the
        /// getter returns when the element omits it.
        /// </summary>
        [ConfigurationProperty("DRIVER_PATH", DefaultValue="Drivers",IsRequired=false)]
        public string DriverPath
        {
            get { return (string)this["DRIVER_PATH"]; }
            set { this["DRIVER_PATH"] = value; }
        }

        [ConfigurationProperty("CONTROLLER_PATH", DefaultValue="Controllers", IsRequired=false)]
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
        #endregion Properties
    }
}
