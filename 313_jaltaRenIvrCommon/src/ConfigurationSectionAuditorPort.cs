/*
 * Adds per-port audit settings to the auditor section. The class inherits all base settings, so
 * one section element carries both sets. Every property follows the base pattern: the getter reads
 * the attribute and converts it, and the setter writes the value's string form back. No value here
 * is range-checked, unlike the base class's global threshold.
 */
using System;
using System.Configuration;

using jaltaRen.Framework.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.IQFramework;

namespace jaltaRen.Ivr.Common {
    public class ConfigurationSectionAuditorPort : ConfigurationSectionAuditor {
        /// <summary>
        /// Attribute name for the ResetPort property. The XML attribute is "ResetPortAudit", not
        /// "ResetPort", so configuration files must use the constant's text.
        /// </summary>
        private const string cResetPortAudit = "ResetPortAudit";

        [ConfigurationProperty("OutOfServiceAuditEnabled", DefaultValue = true, IsRequired = false)]
        public bool OutOfServiceAuditEnabled {
            get {
                return Convert.ToBoolean(this["OutOfServiceAuditEnabled"]);
            }
            set {
                this["OutOfServiceAuditEnabled"] = value.ToString();
            }
        }

        /// <summary>
        /// Missing attributes fall back to these defaults, for example 60000 here and 10000 for
        /// RingNoAnswerTimeout.
        /// </summary>
        [ConfigurationProperty("OutOfServiceTimeout", DefaultValue = 60000, IsRequired = false)]
        public int OutOfServiceTimeout {
            get {
                return Convert.ToInt32(this["OutOfServiceTimeout"]);
            }
            set {
                this["OutOfServiceTimeout"] = value.ToString();
            }
        }

        [ConfigurationProperty("RingNoAnswerAuditEnabled", DefaultValue = true, IsRequired = false)]
        public bool RingNoAnswerAuditEnabled {
            get {
                return Convert.ToBoolean(this["RingNoAnswerAuditEnabled"]);
            }
            set {
                this["RingNoAnswerAuditEnabled"] = value.ToString();
            }
        }

        [ConfigurationProperty("RingNoAnswerTimeout", DefaultValue = 10000, IsRequired = false)]
        public int RingNoAnswerTimeout {
            get {
                return Convert.ToInt32(this["RingNoAnswerTimeout"]);
            }
            set {
                this["RingNoAnswerTimeout"] = value.ToString();
            }
        }

        /// <summary>
        /// Bound through the constant above, so the property name and the configured attribute name
        /// differ.
        /// </summary>
        [ConfigurationProperty(cResetPortAudit, DefaultValue = true, IsRequired = false)]
        public bool ResetPort {
            get {
                return Convert.ToBoolean(this[cResetPortAudit]);
            }
            set {
                this[cResetPortAudit] = value.ToString();
            }
        }

        /// <summary>
        /// Read as configured, with no clamping. A zero or negative value is passed through
        /// unchanged to whatever compares against it.
        /// </summary>
        [ConfigurationProperty("ConsecutiveAuditsThreshold", DefaultValue = 3, IsRequired = false)]
        public int ConsecutiveAuditsThreshold {
            get {
                return Convert.ToInt32(this["ConsecutiveAuditsThreshold"]);
            }
            set {
                this["ConsecutiveAuditsThreshold"] = value.ToString();
            }
        }

        [ConfigurationProperty("RingingTimeout", DefaultValue = 30000, IsRequired = false)]
        public int RingingTimeout {
            get {
                return Convert.ToInt32(this["RingingTimeout"]);
            }
            set {
                this["RingingTimeout"] = value.ToString();
            }
        }
	}
}
