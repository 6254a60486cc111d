/*
 * Exposes the email service settings by reading application settings on every get, with no cached
 * copies. The polling timer properties inherited from PollingServiceConfiguration can be read but
 * throw on assignment, so their values can come only from settings. The constructor calls
 * WatchConfiguration on the shared settings object for each instance created.
 */
using System;
using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.MCC.Server.Common;
using Storage.Properties;
using jaltaRen.Framework.Common.Configuration;

namespace Storage.EmailService
{
    public class EmailServiceConfiguration : PollingServiceConfiguration, IEmailServiceConfiguration
    {
        /// <summary>
        /// These getters have no backing fields, so each read returns the value the shared settings
        /// hold at that moment.
        /// </summary>
        public int MaxEmailsToProcessPerPulse { get { return Settings.Default.EmailService_MaxEmailsToProcessPerPulse; } }
        public int MaxHeadersToDownload { get { return Settings.Default.EmailService_MaxHeadersToDownload; } }
        public bool BounceDetectionEnabled { get { return Settings.Default.EmailService_BounceDetectionEnabled; } }
        public int MaxNumberOfActiveEmails { get { return Settings.Default.EmailService_MaxNumberOfActiveEmails; } }
        public Boolean JunkBouncedEmails { get { return Settings.Default.EmailService_JunkBouncedEmails; } }
        public TimeSpan SmtpServerChangesBufferLength { get { return Settings.Default.EmailService_SmtpServerChangesBufferLength; } }
        public TimeSpan ConnectionStaleTimeout { get { return Settings.Default.EmailService_ConnectionStaleTimeout; } }

        /// <summary>
        /// The setter throws NotImplementedException. Any code that assigns timer values to this
        /// instance through the base class fails at run time, and the same holds for the four
        /// overrides below.
        /// </summary>
        public override TimeSpan MainTimerInterval
        {
            get { return Settings.Default.EmailService_MainTimerInterval; }
            set { throw new NotImplementedException(); }
        }

        public override TimeSpan MinimumTimerInterval
        {
            get { return Settings.Default.EmailService_MinimumTimerInterval; }
            set { throw new NotImplementedException(); }
        }

        public override TimeSpan RetryConnectionInterval
        {
            get { return Settings.Default.EmailService_RetryConnectionInterval; }
            set { throw new NotImplementedException(); }
        }

        public override TimeSpan ExecutionCycleWarningThreshold
        {
            get { return Settings.Default.EmailService_ExecutionCycleWarningThreshold; }
            set { throw new NotImplementedException(); }
        }

        public override TimeSpan ConnectTimeout
        {
            get { return Settings.Default.EmailService_ConnectTimeout; }
            set { throw new NotImplementedException(); }
        }

        public EmailServiceConfiguration()
        {
            // Called on the shared Settings.Default each time an instance is constructed, not once
            // per process.
            Settings.Default.WatchConfiguration();
        }


    }
}
