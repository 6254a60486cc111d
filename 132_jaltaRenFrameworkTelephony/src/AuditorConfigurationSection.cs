/*
 * Exposes auditor settings from a configuration section as typed properties. Each property is
 * backed by the base section's store under a fixed attribute name and falls back to its declared
 * default when that attribute is absent. Getters run the stored value through Convert, and setters
 * store value.ToString(), so a value that was set is read back by parsing its text.
 * ConfigurationSectionAuditorPort inherits the three general settings and adds port-specific ones.
 */
using System;
using System.Configuration;
using jaltaRen.Framework.Configuration;

namespace jaltaRen.Framework.Telephony
{
    public class ConfigurationSectionAuditor : PFConfigurationSection
    {
        [ConfigurationProperty("DriverAuditorEnabled", DefaultValue = true, IsRequired = false)]
        public bool AuditEnabled
        {
            get
            {
                // Convert.ToBoolean accepts "True" or "False" in any letter case; any other text
                // throws FormatException.
                return Convert.ToBoolean(this["DriverAuditorEnabled"]);
            }
            set
            {
                // bool.ToString() yields "True" or "False", which the getter parses back.
                this["DriverAuditorEnabled"] = value.ToString();
            }
        }

        /// <summary>
        /// 900 * 1000 is evaluated at compile time, so the default is 900000.
        /// </summary>
        [ConfigurationProperty("DriverAuditorTimeout", DefaultValue = 900 * 1000, IsRequired = false)]
        public int AuditTimeout
        {
            get
            {
                // Text that is not an integer throws FormatException, and a number outside the
                // Int32 range throws OverflowException.
                return Convert.ToInt32(this["DriverAuditorTimeout"]);
            }
            set
            {
                this["DriverAuditorTimeout"] = value.ToString();
            }
        }

        [ConfigurationProperty("AuditItemTimeout", DefaultValue = 180 * 1000, IsRequired = false)]
        public int AuditItemTimeout
        {
            get
            {
                return Convert.ToInt32(this["AuditItemTimeout"]);
            }
            set
            {
                this["AuditItemTimeout"] = value.ToString();
            }
        }
    }

    /// <summary>
    /// Adds port-level audit settings to the inherited enable flag and two timeouts, so a port
    /// section carries all seven values.
    /// </summary>
    public class ConfigurationSectionAuditorPort : ConfigurationSectionAuditor
    {
        [ConfigurationProperty("OutOfServiceAuditEnabled", DefaultValue = true, IsRequired = false)]
        public bool OutOfServiceAuditEnabled
        {
            get
            {
                return Convert.ToBoolean(this["OutOfServiceAuditEnabled"]);
            }
            set
            {
                this["OutOfServiceAuditEnabled"] = value.ToString();
            }
        }

        [ConfigurationProperty("OutOfServiceTimeout", DefaultValue = 60 * 1000, IsRequired = false)]
        public int OutOfServiceTimeout
        {
            get
            {
                return Convert.ToInt32(this["OutOfServiceTimeout"]);
            }
            set
            {
                this["OutOfServiceTimeout"] = value.ToString();
            }
        }

        /// <summary>
        /// When the attribute is not given, the default of 3 applies.
        /// </summary>
        [ConfigurationProperty("ConsecutiveAuditsThreshold", DefaultValue = 3, IsRequired = false)]
        public int ConsecutiveAuditsThreshold
        {
            get
            {
                return Convert.ToInt32(this["ConsecutiveAuditsThreshold"]);
            }
            set
            {
                this["ConsecutiveAuditsThreshold"] = value.ToString();
            }
        }

        [ConfigurationProperty("RingingTimeout", DefaultValue = 30 * 1000, IsRequired = false)]
        public int RingingTimeout
        {
            get
            {
                return Convert.ToInt32(this["RingingTimeout"]);
            }
            set
            {
                this["RingingTimeout"] = value.ToString();
            }
        }
    }

}
