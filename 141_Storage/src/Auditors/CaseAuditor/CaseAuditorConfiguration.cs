/*
 * Holds the case auditor's pulse interval, read from application settings on construction.
 */
using System;

namespace Storage.Auditors.CaseAuditor
{
    public class CaseAuditorConfiguration
    {
        public TimeSpan PulseInterval { get; set; }

        public CaseAuditorConfiguration()
        {
            PulseInterval = Properties.Settings.Default.CaseAuditor_PulseInterval;
        }
    }
}
