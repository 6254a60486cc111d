/*
 * A configuration section that holds a caller prefix, a log level, an active flag and a nested
 * collection of media targets. The values are returned as configured, without clamping.
 */
using System.Configuration;

namespace jaltaRen.Framework.Common.Logging
{
    public class LogRedirectSection : ConfigurationSection
    {
        [ConfigurationProperty("callerPrefix", IsRequired = true)]
        public string CallerPrefix
        {
            get
            {
                return this["callerPrefix"] as string;
            }
        }

        /// <summary>
        /// Unlike LogMediaTarget.MaxLogLevel, this level is returned unchecked, so values outside
        /// 0..5 reach the caller.
        /// </summary>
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
        /// <summary>
        /// The collection's child elements use the tag "logMediaTarget", as set on
        /// LogMediaTargetCollection.
        /// </summary>
        [ConfigurationProperty("logMedia")]
        public LogMediaTargetCollection MediaTargetCollection
        {
            get
            {
                return this["logMedia"] as LogMediaTargetCollection;
            }
        }
    }
}
