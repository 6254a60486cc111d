/*
 * Exposes the auditor settings of one configuration section as typed properties. Each getter reads
 * its attribute through the section indexer and converts it with Convert. When the attribute is
 * absent, the DefaultValue on its ConfigurationProperty is used. Only the three driver-audit
 * settings have setters. The global switch-recovery threshold is also clamped before it is
 * returned.
 */
using System;
using System.Configuration;

using jaltaRen.Framework.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.IQFramework;

namespace jaltaRen.Ivr.Common {
    public class ConfigurationSectionAuditor : PFConfigurationSection {
        /// <summary>
        /// Each name constant is used both in a ConfigurationProperty attribute and in its getter's
        /// indexer lookup, so one string keys both.
        /// </summary>
        private const string cSwitchRecoveryAuditEnabled = "SwitchRecoveryAuditEnabled";
        private const bool cSwitchRecoveryAuditEnabledDefault = true;
        private const string cSwitchRecoveryTimeout = "SwitchRecoveryTimeout";
        private const int cSwitchRecoveryTimeoutDefault = 600;
        private const string cGlobalSwitchRecovery = "GlobalSwitchRecoveryTimeout";
        private const int cGlobalSwitchRecoveryDefault = 300;
        private const string cGlobalSwitchRecoveryThreshold = "GlobalSwitchRecoveryThreshold";
        private const int cGlobalSwitchRecoveryThresholdDefault = 25;

        [ConfigurationProperty("DriverAuditorEnabled", DefaultValue=true, IsRequired=false)]
        public bool AuditEnabled {
            get {
                return Convert.ToBoolean(this["DriverAuditorEnabled"]);
            }
            set {
                // Setters store the text form, for example true becomes "True", and the getter
                // turns it back with Convert.ToBoolean.
                this["DriverAuditorEnabled"] = value.ToString();
            }
        }

        /// <summary>
        /// DriverAuditorDevice's parameterless constructor uses this as its audit timeout.
        /// EvaluateAudit logs that timeout as milliseconds, so the default 1200000 shows as 20m00s.
        /// </summary>
        [ConfigurationProperty("DriverAuditorTimeout", DefaultValue = 1200000, IsRequired = false)]
        public int AuditTimeout {
            get {
                return Convert.ToInt32(this["DriverAuditorTimeout"]);
            }
            set {
                this["DriverAuditorTimeout"] = value.ToString();
            }
        }

        [ConfigurationProperty("AuditItemTimeout", DefaultValue = 180000, IsRequired = false)]
        public int AuditItemTimeout {
            get {
                return Convert.ToInt32(this["AuditItemTimeout"]);
            }
            set {
                this["AuditItemTimeout"] = value.ToString();
            }
        }

        /// <summary>
        /// The switch-recovery properties are read-only here and can only be set in configuration.
        /// </summary>
        [ConfigurationProperty(cSwitchRecoveryAuditEnabled, DefaultValue = cSwitchRecoveryAuditEnabledDefault, IsRequired = false)]
        public bool SwitchRecoveryAuditEnabled {
            get {
                return Convert.ToBoolean(this[cSwitchRecoveryAuditEnabled]);
            }
        }

        [ConfigurationProperty(cSwitchRecoveryTimeout, DefaultValue = cSwitchRecoveryTimeoutDefault, IsRequired = false)]
        public int SwitchRecoveryTimeout {
            get {
                return Convert.ToInt32(this[cSwitchRecoveryTimeout]);
            }
        }

        [ConfigurationProperty(cGlobalSwitchRecovery, DefaultValue = cGlobalSwitchRecoveryDefault, IsRequired = false)]
        public int GlobalSwitchRecoveryTimeout {
            get {
                return Convert.ToInt32(this[cGlobalSwitchRecovery]);
            }
        }

        [ConfigurationProperty(cGlobalSwitchRecoveryThreshold, DefaultValue = cGlobalSwitchRecoveryThresholdDefault, IsRequired = false)]
        public int GlobalSwitchRecoveryThreshold {
            get {
                int threshold = Convert.ToInt32(this[cGlobalSwitchRecoveryThreshold]);
                // The value is clamped into 0..100. For example -5 becomes 1, 0 stays 0, 150
                // becomes 100, and 25 is unchanged.
                if (threshold < 0)
                    threshold = 1;
                else if (threshold > 100)
                    threshold = 100;
                return threshold;
            }
        }
	}
}
