/*
 * Gathers the email auditor's timing and limit settings, copying each from application settings
 * when constructed. The public setters let callers override any value afterwards. Intervals are
 * TimeSpans, and the attempt and per-pulse limits are plain counts.
 */
using System;

namespace Storage.Auditors.EmailAuditor
{
    public class EmailAuditorConfiguration
    {
        public TimeSpan PulseInterval { get; set; }
        public TimeSpan ReRingMinTimeSinceModified { get; set; }
        public int ReRingMaxAttempts { get; set; }
        public TimeSpan CleanupStaleChatsInterval { get; set; }
        public TimeSpan CheckForFailedSendInterval { get; set; }
        public int MaxEmailsToReRingPerPulse { get; set; }
        public TimeSpan ReRingPulseInterval { get; set; }

        public EmailAuditorConfiguration()
        {
            PulseInterval = Properties.Settings.Default.EmailAuditor_PulseInterval;
            ReRingMinTimeSinceModified = Properties.Settings.Default.EmailAuditor_ReRingMinTimeSinceModified;
            ReRingMaxAttempts = Properties.Settings.Default.EmailAuditor_ReRingMaxAttempts;
            // Unlike its neighbours, the setting's name drops the Interval suffix the property
            // carries.
            CleanupStaleChatsInterval = Properties.Settings.Default.EmailAuditor_CleanupStaleChats;
            CheckForFailedSendInterval = Properties.Settings.Default.EmailAuditor_CheckForFailedSendInterval;
            MaxEmailsToReRingPerPulse = Properties.Settings.Default.EmailAuditor_MaxEmailsToReRingPerPulse;
            ReRingPulseInterval = Properties.Settings.Default.EmailAuditor_ReRingPulseInterval;
        }
    }
}
