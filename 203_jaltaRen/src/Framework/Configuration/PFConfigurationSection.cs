using System.Configuration;

namespace jaltaRen.Framework.Configuration
{
    /// <summary>
    /// Base of the configuration sections PFConfigurationManager loads, adds and watches. A section
    /// is stored in the exe configuration under its type name, which ToString gives; two sections
    /// are equal when all their property values are (ConfigurationElement.Equals).
    /// </summary>
    public abstract class PFConfigurationSection : ConfigurationSection
    {
        public override string ToString()
        {
            return GetType().Name;
        }
    }
}
