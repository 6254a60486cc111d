/*
 * Per-interval counters for one queue, carried in QueueStatResponse.IntervalData, which begins as
 * a fresh instance. Every property is a settable int that starts at 0, so an unfilled instance
 * reads as all zeros rather than null. Most figures come as Count and Duration pairs that are set
 * and read independently. Nothing here keeps a pair consistent or checks that a count is
 * non-negative.
 */
using System;

namespace jaltaRen.Server.Messaging.Diagnostics
{
	[Serializable()]
	public class QueuePerformanceStats
	{
		public int Occupancy { get; set; }
       /// <summary>
       /// This is the only virtual member, so a derived class can override how Offered is stored or
       /// computed. All other properties are fixed.
       /// </summary>
       public virtual int Offered { get; set; }
		public int ACDCount { get; set; }
		public int InternalACDCount { get; set; }
		public int InternalACDDuration { get; set; }
		public int ExternalACDCount { get; set; }
		public int ExternalACDDuration { get; set; }
		public int AbandonCount { get; set; }
		public int ShortAbandonCount { get; set; }
		public int InterflowCount { get; set; }
		public int InterflowDuration { get; set; }
		public int ShortTalkCount { get; set; }
		public int UnavailableCount { get; set; }
		public int TotalTalk { get; set; }
		public int TotalTTAns { get; set; }
		public int TotalTTAbd { get; set; }
		public int TotalTTInt { get; set; }
		public int ServiceCount { get; set; }
		public int TransferredToNotAgentCount { get; set; }
		public int TransferredToAgentACDCount { get; set; }
		public int TransferredToAgentACDDuration { get; set; } 
		/// <summary>
		/// Only this pair and the DID pair further down state a unit (seconds) in their names. The
		/// other Duration and Total fields name no unit, so confirm where they are filled before
		/// comparing them.
		/// </summary>
		public int NumberOfExtensionExternalOutboundCalls { get; set; }
		public int TotalDurationSecsExtensionExternalOutboundCalls { get; set; }
		public int DNDCount { get; set; }
		public int DNDDuration { get; set; }
		public int AnsACDByAgentCount { get; set; }
		public int AnsACDByAgentDuration { get; set; }
		public int HoldACDByAgentCount { get; set; }
		public int HoldACDByAgentDuration { get; set; }
		public int WkTimerByAgentCount { get; set; }
		public int WkTimerByAgentDuration { get; set; }
        public int RequeueCount { get; set; }
		public int MKBCount { get; set; }
		public int MKBDuration { get; set; }
		/// <summary>
		/// Four numbered counters sit side by side rather than in an array, so adding a fifth means
		/// adding a new property.
		/// </summary>
		public int AnsBy1Count { get; set; }
		public int AnsBy2Count { get; set; }
		public int AnsBy3Count { get; set; }
		public int AnsBy4Count { get; set; }
		public int MaxCW { get; set; }
		public int MaxLW { get; set; }
		public int MinAgents { get; set; }
		public int MaxAgents { get; set; }
		public int TransferredToAgentACDCountViaACDRT { get; set; }
		public int TransferredToAgentHoldACDByAgentCount { get; set; }
		public int TransferredToAgentHoldACDByAgentDuration { get; set; }

		public int AnsweredByNotAnAgentInDB { get; set; }

		public int NumberOfExtensionAnsweredDIDCalls { get; set; }
		public int TotalDurationSecsExtensionAnsweredDIDCalls{ get; set; }

		/// <summary>
		/// Callback figures form their own block, kept apart from the general ACD, abandon and talk
		/// counters above.
		/// </summary>
		public int CallbackAnswered { get; set; }
		public int CallbackAbandoned { get; set; }
		public int CallbackRequeued { get; set; }
		public int CallbackTotalTalkTime { get; set; }
		public int CallbackOffered { get; set; }
		public int CallbackShortAbandon { get; set; }
		public int CallbackHandled { get; set; }
		public int CallbackNew { get; set; }
		public int CallbackMaxRetriesExceeded { get; set; }
		public int CallbackRejected { get; set; }

	}
}
