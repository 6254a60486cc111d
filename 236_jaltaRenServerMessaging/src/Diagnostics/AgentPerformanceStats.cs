/*
 * Serializable set of per-interval agent counters, carried inside AgentStatResponse. Every field
 * is a plain int starting at zero, and the class does no arithmetic of its own.
 */
using System;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class AgentPerformanceStats
    {
        /// <summary>
        /// Count fields hold occurrences, while the Duration and time fields hold ints whose unit
        /// is fixed by whoever fills them.
        /// </summary>
        public int ACDCount { get; set; }
        public int ACDCountWithAccountCode { get; set; }
        public int ACDDuration { get; set; }
        public int ACDTimeToAns { get; set; }
        public int NonACDCount { get; set; }
        public int NonACDDuration { get; set; }
        public int OutCount { get; set; }
        public int ShortOutCount { get; set; }
        public int OutDuration { get; set; }
        public int AbandonCount { get; set; }
        public int TotalTTAbd { get; set; }

        public int TransInCount { get; set; }
        public int TransOutCount { get; set; }
        public int ConfCount { get; set; }
        public int RequeueCount { get; set; }
        public int InboundAccountCodesCount { get; set; }
        public int OutboundAccountCodesCount { get; set; }

        /// <summary>
        /// These Internal and External pairs divide the ACD, non-ACD and outbound figures by name
        /// only; nothing here checks that a pair adds up to the matching total above.
        /// </summary>
        public int InternalACDCount { get; set; }
        public int InternalACDDuration { get; set; }
        public int ExternalACDCount { get; set; }
        public int ExternalACDDuration { get; set; }
        public int InternalNonACDCount { get; set; }
        public int InternalNonACDDuration { get; set; }
        public int ExternalNonACDCount { get; set; }
        public int ExternalNonACDDuration { get; set; }
        public int InternalOutCount { get; set; }
        public int InternalOutDuration { get; set; }
        public int ExternalOutCount { get; set; }
        public int ExternalOutDuration { get; set; }
    }
}
