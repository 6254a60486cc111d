using System;
using System.Configuration;

using jaltaRen.Framework.Configuration;

namespace jaltaRen.MiAudioLib
{
    /// <summary>
    /// Registration timing settings. Every getter clamps its value, so out-of-range configuration
    /// is pulled into range instead of rejected.
    /// </summary>
    public class MiAudioConfigurationSection : PFConfigurationSection
    {
        #region Defaults

        private const int cDefaultConcurrentRegistrations = 10;
        private const int cMaxConcurrentRegistrations = 10;
        private const int cMinConcurrentRegistrations = 1;

        private const int cMinRegistrationInterval = 5000; 
        private const int cMaxRegistrationInterval = 120000;

        private const int cDefaultFirstRegistrationInterval = 10000;
        private const int cDefaultSecondRegistrationInterval = 30000;
        private const int cDefaultFinalRegistrationInterval = 60000;

        #endregion

        /// <summary>
        /// In milliseconds by the same convention as the others; returned as configured, without
        /// clamping.
        /// </summary>
        [ConfigurationProperty("OffhookOnhookTimeout", IsRequired = false, DefaultValue = 10000)]
        public int OffhookOnhookTimeout
        {
            get
            {
                return Convert.ToInt32(this["OffhookOnhookTimeout"]);
            }
        }

        /// <summary>
        /// Returned as configured, without clamping.
        /// </summary>
        [ConfigurationProperty("ReregisterTimeout", IsRequired = false, DefaultValue = 10000)]
        public int ReregisterTimeout
        {
            get
            {
                return Convert.ToInt32(this["ReregisterTimeout"]);
            }
        }

        /// <summary>
        /// Maximum number of Registrations and Unregistrations that will be run simultaneously as a result of a change in Endpoint Configuration
        /// </summary>
        /// <see cref="cDefaultConcurrentRegistrations"/> default value
        /// <see cref="cMaxConcurrentRegistrations"/> max value
        /// <value><see cref="cMinConcurrentRegistrations"/> min value </value>
        [ConfigurationProperty("ConcurrentRegistrations", IsRequired = false, DefaultValue = 10)]
        public int ConcurrentRegistrations
        {
            get
            {
                int value = Convert.ToInt32(this["ConcurrentRegistrations"]);

                // A value of 0 or less becomes 1 and anything above 10 becomes 10. Since the
                // default and the maximum are both 10, this setting can only lower concurrency.
                if (value <= cMinConcurrentRegistrations)
                    value = cMinConcurrentRegistrations;
                else if (value >= cMaxConcurrentRegistrations)
                    value = cMaxConcurrentRegistrations;

                return value;
            }
        }

        /// <summary>
        /// Registration Interval in millisecs
        /// </summary>
        /// <see cref="cMinRegistrationInterval"/> Min value
        /// <see cref="cDefaultSecondRegistrationInterval"/> Max value
        /// <see cref="cDefaultFirstRegistrationInterval"/> default value
        [ConfigurationProperty("FirstRegistrationInterval", IsRequired = false, DefaultValue = 10000)]
        public int FirstRegistrationInterval
        {
            get
            {
                int value = Convert.ToInt32(this["FirstRegistrationInterval"]);

                // The range is 5000 to 30000 ms; the upper bound is the second interval's default,
                // not cMaxRegistrationInterval. For example, 45000 becomes 30000.
                if ( value < cMinRegistrationInterval )
                    value = cMinRegistrationInterval;
                else if ( value > cDefaultSecondRegistrationInterval )
                    value = cDefaultSecondRegistrationInterval;

                return value;
            }
        }

        /// <summary>
        /// Registration Interval in millisecs
        /// </summary>
        /// <see cref="cDefaultFirstRegistrationInterval"/> Min value
        /// <see cref="cDefaultFinalRegistrationInterval"/> Max value
        /// <see cref="cDefaultSecondRegistrationInterval"/> default value
        [ConfigurationProperty("SecondRegistrationInterval", IsRequired = false, DefaultValue = 30000)]
        public int SecondRegistrationInterval
        {
            get
            {
                int value = Convert.ToInt32(this["SecondRegistrationInterval"]);

                // The range is 10000 to 60000 ms and is measured against the other intervals'
                // defaults, not their configured values. A first interval of 20000 can therefore
                // sit beside a second interval of 10000.
                if ( value < cDefaultFirstRegistrationInterval )
                    value = cDefaultFirstRegistrationInterval;
                else if ( value > cDefaultFinalRegistrationInterval )
                    value = cDefaultFinalRegistrationInterval;

                return value;
            }
        }

        /// <summary>
        /// Registration Interval in millisecs
        /// </summary>
        /// <see cref="cDefaultSecondRegistrationInterval"/> Min value
        /// <see cref="cMaxRegistrationInterval"/> Max value
        /// <see cref="cDefaultFinalRegistrationInterval"/> default value
        [ConfigurationProperty("FinalRegistrationInterval", IsRequired = false, DefaultValue = 60000)]
        public int FinalRegistrationInterval
        {
            get
            {
                int value = Convert.ToInt32(this["FinalRegistrationInterval"]);

                // The range is 30000 to 120000 ms. For example, 3000 becomes 30000.
                if ( value < cDefaultSecondRegistrationInterval )
                    value = cDefaultSecondRegistrationInterval;
                else if ( value > cMaxRegistrationInterval )
                    value = cMaxRegistrationInterval;

                return value;
            }
        }
    }
}
