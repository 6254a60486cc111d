/*
 * Holds the open media auditor's timing and limit settings. The constructor copies them once from
 * application settings, so later settings changes reach an instance only if its properties are set
 * directly.
 */
using System;

namespace Storage.Auditors.OpenMediaAuditor
{
    public class OpenMediaAuditorConfiguration
    {
        public TimeSpan PulseInterval { get; set; }
        public TimeSpan ReRingMinTimeSinceModified { get; set; }
        /// <summary>
        /// Compared inclusively in both the search filter and the failure check, so an item at this
        /// count is rung once more.
        /// </summary>
        public int ReRingMaxAttempts { get; set; }
        public int MaxOpenMediasToReRingPerPulse { get; set; }
        public TimeSpan ReRingPulseInterval { get; set; }
        public OpenMediaAuditorConfiguration()
        {
            PulseInterval = Properties.Settings.Default.OpenMediaAuditor_PulseInterval;
            ReRingMinTimeSinceModified = Properties.Settings.Default.OpenMediaAuditor_ReRingMinTimeSinceModified;
            ReRingMaxAttempts = Properties.Settings.Default.OpenMediaAuditor_ReRingMaxAttempts;
            MaxOpenMediasToReRingPerPulse = Properties.Settings.Default.OpenMediaAuditor_MaxOpenMediasToReRingPerPulse;
            ReRingPulseInterval = Properties.Settings.Default.OpenMediaAuditor_ReRingPulseInterval;
        }
    }
}
