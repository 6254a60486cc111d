#region

using System;
using Storage.Properties;

#endregion

namespace Storage.Mailer {
    /// <summary>
    /// Configuration settings for Mailer Config Retrieval
    /// </summary>
    public class MailerConfiguration {
        /// <summary>
        /// Values are copied from Settings.Default once, at construction; later changes to stored
        /// settings are not seen by an existing instance. Properties stay settable so callers can
        /// override them after construction.
        /// </summary>
        public MailerConfiguration() {
            StandardInterval = Settings.Default.Mailer_StandardInterval;
            FailedRetryInterval = Settings.Default.Mailer_FailedRetryInterval;
            // No range check is applied, so zero or negative values from settings pass through
            // unchanged.
            MaxRetryAttempts = Settings.Default.Mailer_MaxRetryAttempts;
        }

        /// <summary>
        /// How often should the mailer attempt to check for outbound MCCs/VRs in a healthy (no retry needed) state
        /// </summary>
        public TimeSpan StandardInterval { get; set; }

        /// <summary>
        /// How often should the mailer attempt to check for outbound MCCs/VRs in a failed/retry state
        /// </summary>
        public TimeSpan FailedRetryInterval { get; set; }

        /// <summary>
        /// How many times should the mailer attempt to resend a given MCC/VR before giving up and moving on
        /// </summary>
        public int MaxRetryAttempts { get; set; }
    }
}
