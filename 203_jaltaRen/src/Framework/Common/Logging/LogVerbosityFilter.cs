/*
 * A configuration section that pairs a filter token with a log level and an active flag. Each
 * getter returns the configured attribute unchanged.
 */
using System.Configuration;

namespace jaltaRen.Framework.Common.Logging
{
    public class LogVerbosityFilter : ConfigurationSection
    {
        [ConfigurationProperty("filterToken", IsRequired = true)]
        public string FilterToken
        {
            get
            {
                return this["filterToken"] as string;
            }
        }

        [ConfigurationProperty("logLevel", IsRequired = true, DefaultValue = 3)]
        public int LogLevel
        {
            get
            {
                return (int)this["logLevel"];
            }
        }

        [ConfigurationProperty("isActive", IsRequired = false, DefaultValue = true)]
        public bool IsActive
        {
            get
            {
                return (bool)this["isActive"];
            }
        }
    }
}
