using System.Configuration;
using jaltaRen.Framework.Configuration;

namespace jaltaRen.Ivr.Common
{
    /// <summary>
    /// Every key is optional. Leaving one out falls back to the relative folder name in
    /// DefaultValue.
    /// </summary>
    public class ConfigurationSectionTelephony : PFConfigurationSection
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

        /// <summary>
        /// Whether 240's make-call state dials by pressing the port's dial buttons (MiAUDIO) rather
        /// than with a MiTAI make-call command; on unless the section says otherwise.
        /// </summary>
        [ConfigurationProperty("MINET_DIALER_ENABLED", DefaultValue = true, IsRequired = false)]
        public bool MinetDialerEnabled
        {
            get { return (bool)this["MINET_DIALER_ENABLED"]; }
            set { this["MINET_DIALER_ENABLED"] = value; }
        }
    }
}
