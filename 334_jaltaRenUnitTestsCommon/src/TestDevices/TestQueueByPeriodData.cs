/*
 * Base property bag of per-period queue totals. It covers answer buckets, callback outcomes, hold,
 * interflow, internal and external ACD, make-busy, transfer and work-timer figures. It has no
 * logic, so each value is only what the caller assigns; unset ints read as 0 and the one bool
 * reads as false. TestMccQueueByPeriodData derives from it, so any property added here also
 * appears on that type.
 */
namespace jaltaRen.UnitTests.Common.TestDevices
{
    public class TestQueueByPeriodData
    {
        public int AbandonCount { get; set; }
        public int ACDCount { get; set; }
        public int AnsACDByAgentCount { get; set; }
        public int AnsACDByAgentDuration { get; set; }
        public int AnsBy1Count { get; set; }
        public int AnsBy2Count { get; set; }
        public int AnsBy3Count { get; set; }
        public int AnsBy4Count { get; set; }
        public int AnsweredByNotAnAgentInDB { get; set; }
        /// <summary>
        /// The callback fields form a group of their own. Nothing here ties them to the
        /// non-callback Offered, ServiceCount or AbandonCount.
        /// </summary>
        public int CallbackAnswered { get; set; }
        public int CallbackAbandoned { get; set; }
        public int CallbackHandled { get; set; }
        public int CallbackMaxRetriesExceeded { get; set; }
        public int CallbackNew { get; set; }
        public int CallbackOffered { get; set; }
        /// <summary>
        /// CallbackQueuePegged is the only bool in the class. It is a flag rather than a tally, so
        /// it cannot be summed or averaged like the other fields.
        /// </summary>
        public bool CallbackQueuePegged { get; set; }
        public int CallbackRejected { get; set; }
        public int CallbackRequeued { get; set; }
        public int CallbackShortAbandon { get; set; }
        public int CallbackTotalTalkTime { get; set; }
        public int DNDCount { get; set; }
        public int DNDDuration { get; set; }
        public int ExternalACDCount { get; set; }
        public int ExternalACDDuration { get; set; }
        public int HoldACDByAgentCount { get; set; }
        public int HoldACDByAgentDuration { get; set; }
        public int InterflowCount { get; set; }
        public int InterflowDuration { get; set; }
        public int InternalACDCount { get; set; }
        public int InternalACDDuration { get; set; }
        /// <summary>
        /// The Last fields sit beside Max and Min fields for the same quantities. Each is a
        /// separate value the caller sets, and none is derived from another.
        /// </summary>
        public int LastAgentsAvailable { get; set; }
        public int LastCallsWaiting { get; set; }
        public int LastLongestWaiting { get; set; }
        public int MaxAgents { get; set; }
        public int MaxCW { get; set; }
        public int MaxLW { get; set; }
        public int MinAgents { get; set; }
        public int MKBCount { get; set; }
        public int MKBDuration { get; set; }
        public int NumberOfExtensionAnsweredDIDCalls { get; set; }
        public int NumberOfExtensionExternalOutboundCalls { get; set; }
        public int Occupancy { get; set; }
        public int Offered { get; set; }
        public int RequeueCount { get; set; }
        public int ServiceCount { get; set; }
        public int ShortAbandonCount { get; set; }
        public int ShortTalkCount { get; set; }
        public int TotalDurationSecsExtensionExternalOutboundCalls { get; set; }
        public int TotalDurationSecsExtensionAnsweredDIDCalls { get; set; }
        public int TotalTalk { get; set; }
        public int TotalTTAns { get; set; }
        public int TotalTTAbd { get; set; }
        public int TotalTTInt { get; set; }
        /// <summary>
        /// The TransferredToAgent fields are independent properties. For example,
        /// TransferredToAgentACDCountViaACDRT is not included in TransferredToAgentACDCount by
        /// anything here.
        /// </summary>
        public int TransferredToAgentHoldACDByAgentCount { get; set; }
        public int TransferredToAgentHoldACDByAgentDuration { get; set; }
        public int TransferredToAgentACDCount { get; set; }
        public int TransferredToAgentACDCountViaACDRT { get; set; }
        public int TransferredToAgentACDDuration { get; set; }
        public int TransferredToNotAgentCount { get; set; }
        public int UnavailableCount { get; set; }
        public int WkTimerByAgentCount { get; set; }
        public int WkTimerByAgentDuration { get; set; }
    }
}
