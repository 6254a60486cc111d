/*
 * Holds a flat snapshot of one queue's live and windowed statistics as a mutable object. Every
 * property setter passes its backing field by reference, the new value and the property's own name
 * to the inherited SetPropertyValue. Values arrive only through those setters: the class computes,
 * resets and cross-checks nothing, so each figure is exactly what was last assigned. Identity
 * rests on the queue GUID alone. Equals and GetHashCode both read it and ignore every statistic,
 * so instances can be matched per queue while their figures change.
 */
using jaltaRen.Framework.Common.PropertyServices;
using System;
using System.Collections.Generic;

namespace jaltaRen.Application.Data.RealTime.Statistics
{
    /// <summary>
    /// Derives from NotifyPropertyChangedBase, which supplies the SetPropertyValue call that every
    /// setter below relies on; what that call does with the field, the value and the name is
    /// defined by the base class.
    /// </summary>
    public class QueueState : NotifyPropertyChangedBase
    {
        #region Queue Object Declarations
        /// <summary>
        /// mQueueId is the only field that Equals and GetHashCode read; every other field carries
        /// data only and plays no part in identity.
        /// </summary>
        private Guid mQueueId;
        /// <summary>
        /// The three string fields start as null on a new instance and stay null until their
        /// setters run, so readers of QueueName, QueueReporting and QueueStatus must allow for
        /// null.
        /// </summary>
        private String mQueueName;
        private String mQueueReporting;
        /// <summary>
        /// Counts are plain Int32 values with no range enforced here. Nothing stops a negative
        /// count or checks that the per-state agent counts add up to any total, so such rules rest
        /// on whoever assigns them.
        /// </summary>
        private Int32 mWaitingConversations;
        private TimeSpan mLongestWaitingConversationDuration;
        private Int32 mAgentsAvailable;
        private String mQueueStatus;
        private Int32 mAgentsOnAcdConversations;
        private Int32 mAgentsIdle;
        private Int32 mAgentsOnNonAcdConversations;
        private Int32 mAgentsOnOutboundConversations;
        private Int32 mAgentsUnavailable;
        private Int32 mAgentsLoggedOut;
        private Int32 mAgentsLoggedInNotPresent;
        /// <summary>
        /// The ...Today fields form one reporting window, and the ...InTheLastHour and
        /// ...InTheLast15Minutes fields form two more. The class never clears or rolls over any
        /// window, so a window's values change only when assigned.
        /// </summary>
        private Int32 mAnsweredConversationsToday;
        private Int32 mAbandonedConversationsToday;
        private Int32 mInterflowedConversationsToday;
        private Int32 mOfferedConversationsToday;
        private Int32 mRequeuedConversationsToday;
        private TimeSpan mAnsweredConversationsAverageDurationToday;
        private TimeSpan mAbandonedConversationsAverageDurationToday;
        private TimeSpan mConversationAverageDurationToday;
        /// <summary>
        /// Percentages are Int32, so only whole numbers fit: 87.5 must become 87 or 88 before
        /// assignment. No percentage is derived from its counts. For example,
        /// AnsweredConversationsPercentageToday is not computed from AnsweredConversationsToday and
        /// OfferedConversationsToday, so setting one without the other leaves them out of step.
        /// </summary>
        private Int32 mServiceLevelPercentageToday;
        private Int32 mAbandonedConversationsPercentageToday;
        private Int32 mAnsweredConversationsPercentageToday;
        /// <summary>
        /// The four agent groups are fixed numbered slots, not a collection. Supporting a fifth
        /// group means adding a field, a property and a name string for both its count and its
        /// percentage.
        /// </summary>
        private Int32 mAnsweredConversationsByAgentGroup1Today;
        private Int32 mAnsweredConversationsByAgentGroup2Today;
        private Int32 mAnsweredConversationsByAgentGroup3Today;
        private Int32 mAnsweredConversationsByAgentGroup4Today;
        private Int32 mAnsweredConversationsPercentageByAgentGroup1Today;
        private Int32 mAnsweredConversationsPercentageByAgentGroup2Today;
        private Int32 mAnsweredConversationsPercentageByAgentGroup3Today;
        private Int32 mAnsweredConversationsPercentageByAgentGroup4Today;
        /// <summary>
        /// Totals use TimeSpan, which is not limited to one day. A day's summed conversation time
        /// of 30 hours is therefore held as 1.06:00:00 rather than wrapping.
        /// </summary>
        private TimeSpan mConversationTotalDurationToday;
        private Int32 mTransfersToUnavailableQueueTotalToday;
        /// <summary>
        /// mTransfersToUnavailableQueue has no window suffix, unlike
        /// mTransfersToUnavailableQueueTotalToday just above it. The two are separate values and
        /// neither is updated from the other.
        /// </summary>
        private Int32 mTransfersToUnavailableQueue;
        /// <summary>
        /// The last-hour block lacks the requeued, abandoned-average, per-group and total members
        /// of the Today block, and adds an AgentsUnavailable count of its own.
        /// </summary>
        private Int32 mOfferedConversationsInTheLastHour;
        private TimeSpan mAnsweredConversationsAverageDurationInTheLastHour;
        private Int32 mAnsweredConversationsPercentageInTheLastHour;
        private Int32 mServiceLevelPercentageInTheLastHour;
        private Int32 mAnsweredConversationsInTheLastHour;
        private Int32 mAbandonedConversationsInTheLastHour;
        private Int32 mInterflowedConversationsInTheLastHour;
        private Int32 mAgentsUnavailableInTheLastHour;
        private TimeSpan mConversationAverageDurationInTheLastHour;
        private Int32 mAbandonedConversationsPercentageInTheLastHour;
        private Int32 mOfferedConversationsInTheLast15Minutes;
        private TimeSpan mAnsweredConversationsAverageDurationInTheLast15Minutes;
        private Int32 mAnsweredConversationsPercentageInTheLast15Minutes;
        private Int32 mServiceLevelPercentageInTheLast15Minutes;
        private Int32 mAnsweredConversationsInTheLast15Minutes;
        private Int32 mAbandonedConversationsInTheLast15Minutes;
        private Int32 mInterflowedConversationsInTheLast15Minutes;
        private Int32 mAgentsUnavailableInTheLast15Minutes;
        private TimeSpan mConversationAverageDurationInTheLast15Minutes;
        private Int32 mAbandonedConversationsPercentageInTheLast15Minutes;
        /// <summary>
        /// These three daily durations are declared after the shorter windows but belong to the
        /// Today set; field order has no effect on behaviour.
        /// </summary>
        private TimeSpan mWorkTimerTotalDurationToday;
        private TimeSpan mMakeBusyTotalDurationToday;
        private TimeSpan mAgentOccupiedDurationToday;
        /// <summary>
        /// Stored exactly as assigned; no code here derives the estimate from WaitingConversations
        /// or any average duration.
        /// </summary>
        private TimeSpan mEstimatedWaitTimeForNewConversations;
        /// <summary>
        /// The DateTime fields keep whatever Kind the assigned value carries, and nothing here
        /// converts them. Comparing TimeOfLastReceivedUpdate or LongestWaitingStartedTime with
        /// another time needs both in the same kind.
        /// </summary>
        private DateTime mTimeOfLastReceivedUpdate;
        /// <summary>
        /// mLongestWaitingStartedTime and mLongestWaitingStartedTimeMediaServerId are set through
        /// separate properties and nothing links them. Each must be assigned on its own when they
        /// are to describe the same conversation.
        /// </summary>
        private DateTime mLongestWaitingStartedTime;
        private Guid mLongestWaitingStartedTimeMediaServerId;

        #endregion

        #region Queue Object Properties

        /// <summary>
        /// Each setter passes the field by ref so that SetPropertyValue writes the value into it.
        /// The setter has no assignment of its own, so the field changes only as that method
        /// decides. The name is a string literal the compiler does not check, so renaming a
        /// property must also rename its string.
        /// </summary>
        public Guid QueueId { get { return mQueueId; } set { SetPropertyValue(ref mQueueId, value, "QueueId"); } }
        public String QueueName { get { return mQueueName; } set { SetPropertyValue(ref mQueueName, value, "QueueName"); } }
        public String QueueReporting { get { return mQueueReporting; } set { SetPropertyValue(ref mQueueReporting, value, "QueueReporting"); } }
        /// <summary>
        /// QueueStatus is a free string; no set of allowed values is checked here, so any text,
        /// including null, is stored.
        /// </summary>
        public String QueueStatus { get { return mQueueStatus; } set { SetPropertyValue(ref mQueueStatus, value, "QueueStatus"); } }
        /// <summary>
        /// A TimeSpan here may be zero or negative if assigned so; the setter passes it on
        /// unchanged.
        /// </summary>
        public TimeSpan EstimatedWaitTimeForNewConversations { get { return mEstimatedWaitTimeForNewConversations; } set { SetPropertyValue(ref mEstimatedWaitTimeForNewConversations, value, "EstimatedWaitTimeForNewConversations"); } }
        public Int32 AgentsAvailable { get { return mAgentsAvailable; } set { SetPropertyValue(ref mAgentsAvailable, value, "AgentsAvailable"); } }
        public Int32 AgentsOnAcdConversations { get { return mAgentsOnAcdConversations; } set { SetPropertyValue(ref mAgentsOnAcdConversations, value, "AgentsOnAcdConversations"); } }
        public Int32 AgentsOnNonAcdConversations { get { return mAgentsOnNonAcdConversations; } set { SetPropertyValue(ref mAgentsOnNonAcdConversations, value, "AgentsOnNonAcdConversations"); } }
        public Int32 AgentsOnOutboundConversations { get { return mAgentsOnOutboundConversations; } set { SetPropertyValue(ref mAgentsOnOutboundConversations, value, "AgentsOnOutboundConversations"); } }
        public Int32 AgentsIdle { get { return mAgentsIdle; } set { SetPropertyValue(ref mAgentsIdle, value, "AgentsIdle"); } }
        public Int32 AgentsUnavailable { get { return mAgentsUnavailable; } set { SetPropertyValue(ref mAgentsUnavailable, value, "AgentsUnavailable"); } }
        public Int32 AgentsLoggedOut { get { return mAgentsLoggedOut; } set { SetPropertyValue(ref mAgentsLoggedOut, value, "AgentsLoggedOut"); } }
        public Int32 AgentsLoggedInNotPresent { get { return mAgentsLoggedInNotPresent; } set { SetPropertyValue(ref mAgentsLoggedInNotPresent, value, "AgentsLoggedInNotPresent"); } }
        /// <summary>
        /// WaitingConversations and LongestWaitingConversationDuration are independent. A count of
        /// zero does not reset the duration, so the caller must clear the duration itself when the
        /// queue empties.
        /// </summary>
        public Int32 WaitingConversations { get { return mWaitingConversations; } set { SetPropertyValue(ref mWaitingConversations, value, "WaitingConversations"); } }
        public TimeSpan LongestWaitingConversationDuration { get { return mLongestWaitingConversationDuration; } set { SetPropertyValue(ref mLongestWaitingConversationDuration, value, "LongestWaitingConversationDuration"); } }
        /// <summary>
        /// The un-suffixed transfer count sits among the live values, and the Today total is
        /// exposed separately further down.
        /// </summary>
        public Int32 TransfersToUnavailableQueue { get { return mTransfersToUnavailableQueue; } set { SetPropertyValue(ref mTransfersToUnavailableQueue, value, "TransfersToUnavailableQueue"); } }
        public Int32 AnsweredConversationsToday { get { return mAnsweredConversationsToday; } set { SetPropertyValue(ref mAnsweredConversationsToday, value, "AnsweredConversationsToday"); } }
        public Int32 AbandonedConversationsToday { get { return mAbandonedConversationsToday; } set { SetPropertyValue(ref mAbandonedConversationsToday, value, "AbandonedConversationsToday"); } }
        public Int32 InterflowedConversationsToday { get { return mInterflowedConversationsToday; } set { SetPropertyValue(ref mInterflowedConversationsToday, value, "InterflowedConversationsToday"); } }
        public Int32 OfferedConversationsToday { get { return mOfferedConversationsToday; } set { SetPropertyValue(ref mOfferedConversationsToday, value, "OfferedConversationsToday"); } }
        public Int32 RequeuedConversationsToday { get { return mRequeuedConversationsToday; } set { SetPropertyValue(ref mRequeuedConversationsToday, value, "RequeuedConversationsToday"); } }
        public TimeSpan AnsweredConversationsAverageDurationToday { get { return mAnsweredConversationsAverageDurationToday; } set { SetPropertyValue(ref mAnsweredConversationsAverageDurationToday, value, "AnsweredConversationsAverageDurationToday"); } }
        public TimeSpan AbandonedConversationsAverageDurationToday { get { return mAbandonedConversationsAverageDurationToday; } set { SetPropertyValue(ref mAbandonedConversationsAverageDurationToday, value, "AbandonedConversationsAverageDurationToday"); } }
        public TimeSpan ConversationAverageDurationToday { get { return mConversationAverageDurationToday; } set { SetPropertyValue(ref mConversationAverageDurationToday, value, "ConversationAverageDurationToday"); } }
        /// <summary>
        /// The class holds only the resulting whole-number percentage, not the threshold or the
        /// counts it was measured against.
        /// </summary>
        public Int32 ServiceLevelPercentageToday { get { return mServiceLevelPercentageToday; } set { SetPropertyValue(ref mServiceLevelPercentageToday, value, "ServiceLevelPercentageToday"); } }
        public Int32 AnsweredConversationsPercentageToday { get { return mAnsweredConversationsPercentageToday; } set { SetPropertyValue(ref mAnsweredConversationsPercentageToday, value, "AnsweredConversationsPercentageToday"); } }
        public Int32 AbandonedConversationsPercentageToday { get { return mAbandonedConversationsPercentageToday; } set { SetPropertyValue(ref mAbandonedConversationsPercentageToday, value, "AbandonedConversationsPercentageToday"); } }
        /// <summary>
        /// The count and percentage for each group are separate properties, so group 1's percentage
        /// is never recomputed when its count changes.
        /// </summary>
        public Int32 AnsweredConversationsByAgentGroup1Today { get { return mAnsweredConversationsByAgentGroup1Today; } set { SetPropertyValue(ref mAnsweredConversationsByAgentGroup1Today, value, "AnsweredConversationsByAgentGroup1Today"); } }
        public Int32 AnsweredConversationsByAgentGroup2Today { get { return mAnsweredConversationsByAgentGroup2Today; } set { SetPropertyValue(ref mAnsweredConversationsByAgentGroup2Today, value, "AnsweredConversationsByAgentGroup2Today"); } }
        public Int32 AnsweredConversationsByAgentGroup3Today { get { return mAnsweredConversationsByAgentGroup3Today; } set { SetPropertyValue(ref mAnsweredConversationsByAgentGroup3Today, value, "AnsweredConversationsByAgentGroup3Today"); } }
        public Int32 AnsweredConversationsByAgentGroup4Today { get { return mAnsweredConversationsByAgentGroup4Today; } set { SetPropertyValue(ref mAnsweredConversationsByAgentGroup4Today, value, "AnsweredConversationsByAgentGroup4Today"); } }
        public Int32 AnsweredConversationsPercentageByAgentGroup1Today { get { return mAnsweredConversationsPercentageByAgentGroup1Today; } set { SetPropertyValue(ref mAnsweredConversationsPercentageByAgentGroup1Today, value, "AnsweredConversationsPercentageByAgentGroup1Today"); } }
        public Int32 AnsweredConversationsPercentageByAgentGroup2Today { get { return mAnsweredConversationsPercentageByAgentGroup2Today; } set { SetPropertyValue(ref mAnsweredConversationsPercentageByAgentGroup2Today, value, "AnsweredConversationsPercentageByAgentGroup2Today"); } }
        public Int32 AnsweredConversationsPercentageByAgentGroup3Today { get { return mAnsweredConversationsPercentageByAgentGroup3Today; } set { SetPropertyValue(ref mAnsweredConversationsPercentageByAgentGroup3Today, value, "AnsweredConversationsPercentageByAgentGroup3Today"); } }
        public Int32 AnsweredConversationsPercentageByAgentGroup4Today { get { return mAnsweredConversationsPercentageByAgentGroup4Today; } set { SetPropertyValue(ref mAnsweredConversationsPercentageByAgentGroup4Today, value, "AnsweredConversationsPercentageByAgentGroup4Today"); } }
        public TimeSpan ConversationTotalDurationToday { get { return mConversationTotalDurationToday; } set { SetPropertyValue(ref mConversationTotalDurationToday, value, "ConversationTotalDurationToday"); } }
        public TimeSpan WorkTimerTotalDurationToday { get { return mWorkTimerTotalDurationToday; } set { SetPropertyValue(ref mWorkTimerTotalDurationToday, value, "WorkTimerTotalDurationToday"); } }
        public TimeSpan MakeBusyTotalDurationToday { get { return mMakeBusyTotalDurationToday; } set { SetPropertyValue(ref mMakeBusyTotalDurationToday, value, "MakeBusyTotalDurationToday"); } }
        public TimeSpan AgentOccupiedDurationToday { get { return mAgentOccupiedDurationToday; } set { SetPropertyValue(ref mAgentOccupiedDurationToday, value, "AgentOccupiedDurationToday"); } }
        public Int32 TransfersToUnavailableQueueTotalToday { get { return mTransfersToUnavailableQueueTotalToday; } set { SetPropertyValue(ref mTransfersToUnavailableQueueTotalToday, value, "TransfersToUnavailableQueueTotalToday"); } }
        /// <summary>
        /// Each last-hour property is independent of its Today counterpart. Setting
        /// OfferedConversationsInTheLastHour does not add to OfferedConversationsToday.
        /// </summary>
        public Int32 OfferedConversationsInTheLastHour { get { return mOfferedConversationsInTheLastHour; } set { SetPropertyValue(ref mOfferedConversationsInTheLastHour, value, "OfferedConversationsInTheLastHour"); } }
        public TimeSpan AnsweredConversationsAverageDurationInTheLastHour { get { return mAnsweredConversationsAverageDurationInTheLastHour; } set { SetPropertyValue(ref mAnsweredConversationsAverageDurationInTheLastHour, value, "AnsweredConversationsAverageDurationInTheLastHour"); } }
        public Int32 AnsweredConversationsPercentageInTheLastHour { get { return mAnsweredConversationsPercentageInTheLastHour; } set { SetPropertyValue(ref mAnsweredConversationsPercentageInTheLastHour, value, "AnsweredConversationsPercentageInTheLastHour"); } }
        public Int32 ServiceLevelPercentageInTheLastHour { get { return mServiceLevelPercentageInTheLastHour; } set { SetPropertyValue(ref mServiceLevelPercentageInTheLastHour, value, "ServiceLevelPercentageInTheLastHour"); } }
        public Int32 AnsweredConversationsInTheLastHour { get { return mAnsweredConversationsInTheLastHour; } set { SetPropertyValue(ref mAnsweredConversationsInTheLastHour, value, "AnsweredConversationsInTheLastHour"); } }
        public Int32 AbandonedConversationsInTheLastHour { get { return mAbandonedConversationsInTheLastHour; } set { SetPropertyValue(ref mAbandonedConversationsInTheLastHour, value, "AbandonedConversationsInTheLastHour"); } }
        public Int32 InterflowedConversationsInTheLastHour { get { return mInterflowedConversationsInTheLastHour; } set { SetPropertyValue(ref mInterflowedConversationsInTheLastHour, value, "InterflowedConversationsInTheLastHour"); } }
        public Int32 AgentsUnavailableInTheLastHour { get { return mAgentsUnavailableInTheLastHour; } set { SetPropertyValue(ref mAgentsUnavailableInTheLastHour, value, "AgentsUnavailableInTheLastHour"); } }
        public TimeSpan ConversationAverageDurationInTheLastHour { get { return mConversationAverageDurationInTheLastHour; } set { SetPropertyValue(ref mConversationAverageDurationInTheLastHour, value, "ConversationAverageDurationInTheLastHour"); } }
        public Int32 AbandonedConversationsPercentageInTheLastHour { get { return mAbandonedConversationsPercentageInTheLastHour; } set { SetPropertyValue(ref mAbandonedConversationsPercentageInTheLastHour, value, "AbandonedConversationsPercentageInTheLastHour"); } }
        /// <summary>
        /// The 15-minute block has the same ten members, in the same order, as the last-hour block
        /// above.
        /// </summary>
        public Int32 OfferedConversationsInTheLast15Minutes { get { return mOfferedConversationsInTheLast15Minutes; } set { SetPropertyValue(ref mOfferedConversationsInTheLast15Minutes, value, "OfferedConversationsInTheLast15Minutes"); } }
        public TimeSpan AnsweredConversationsAverageDurationInTheLast15Minutes { get { return mAnsweredConversationsAverageDurationInTheLast15Minutes; } set { SetPropertyValue(ref mAnsweredConversationsAverageDurationInTheLast15Minutes, value, "AnsweredConversationsAverageDurationInTheLast15Minutes"); } }
        public Int32 AnsweredConversationsPercentageInTheLast15Minutes { get { return mAnsweredConversationsPercentageInTheLast15Minutes; } set { SetPropertyValue(ref mAnsweredConversationsPercentageInTheLast15Minutes, value, "AnsweredConversationsPercentageInTheLast15Minutes"); } }
        public Int32 ServiceLevelPercentageInTheLast15Minutes { get { return mServiceLevelPercentageInTheLast15Minutes; } set { SetPropertyValue(ref mServiceLevelPercentageInTheLast15Minutes, value, "ServiceLevelPercentageInTheLast15Minutes"); } }
        public Int32 AnsweredConversationsInTheLast15Minutes { get { return mAnsweredConversationsInTheLast15Minutes; } set { SetPropertyValue(ref mAnsweredConversationsInTheLast15Minutes, value, "AnsweredConversationsInTheLast15Minutes"); } }
        public Int32 AbandonedConversationsInTheLast15Minutes { get { return mAbandonedConversationsInTheLast15Minutes; } set { SetPropertyValue(ref mAbandonedConversationsInTheLast15Minutes, value, "AbandonedConversationsInTheLast15Minutes"); } }
        public Int32 InterflowedConversationsInTheLast15Minutes { get { return mInterflowedConversationsInTheLast15Minutes; } set { SetPropertyValue(ref mInterflowedConversationsInTheLast15Minutes, value, "InterflowedConversationsInTheLast15Minutes"); } }
        public Int32 AgentsUnavailableInTheLast15Minutes { get { return mAgentsUnavailableInTheLast15Minutes; } set { SetPropertyValue(ref mAgentsUnavailableInTheLast15Minutes, value, "AgentsUnavailableInTheLast15Minutes"); } }
        public TimeSpan ConversationAverageDurationInTheLast15Minutes { get { return mConversationAverageDurationInTheLast15Minutes; } set { SetPropertyValue(ref mConversationAverageDurationInTheLast15Minutes, value, "ConversationAverageDurationInTheLast15Minutes"); } }
        public Int32 AbandonedConversationsPercentageInTheLast15Minutes { get { return mAbandonedConversationsPercentageInTheLast15Minutes; } set { SetPropertyValue(ref mAbandonedConversationsPercentageInTheLast15Minutes, value, "AbandonedConversationsPercentageInTheLast15Minutes"); } }
        /// <summary>
        /// An instance whose setter was never called reports DateTime.MinValue, the default for
        /// DateTime, which stands apart from any real update time.
        /// </summary>
        public DateTime TimeOfLastReceivedUpdate { get { return mTimeOfLastReceivedUpdate; } set { SetPropertyValue(ref mTimeOfLastReceivedUpdate, value, "TimeOfLastReceivedUpdate"); } }
        /// <summary>
        /// Read together with LongestWaitingConversationDuration, which is stored separately, so
        /// the two may disagree if only one is assigned.
        /// </summary>
        public DateTime LongestWaitingStartedTime { get { return mLongestWaitingStartedTime; } set { SetPropertyValue(ref mLongestWaitingStartedTime, value, "LongestWaitingStartedTime"); } }
        /// <summary>
        /// Until assigned, this holds the default Guid, the same value an unset QueueId holds.
        /// </summary>
        public Guid LongestWaitingStartedTimeMediaServerId { get { return mLongestWaitingStartedTimeMediaServerId; } set { SetPropertyValue(ref mLongestWaitingStartedTimeMediaServerId, value, "LongestWaitingStartedTimeMediaServerId"); } }
        
        #endregion

        #region Equals and hash code

        /// <summary>
        /// Two QueueState objects are equal when their QueueId values match, whatever their
        /// statistics. With both QueueIds set to the same GUID and WaitingConversations at 3 and 5,
        /// Equals still returns true. Two instances whose QueueId was never set share the default
        /// Guid and so compare equal as well.
        /// </summary>
        public override bool Equals(object @object)
        {
            // The as cast yields null both for a null argument and for any object that is not a
            // QueueState or a subclass of it, so both cases fall to false below.
            QueueState queueState = @object as QueueState;

            // The null check comes first, so the QueueId read on queueState never runs on null.
            return (queueState != null) && (QueueId == queueState.QueueId);
        }

        /// <summary>
        /// Reads the same field that Equals compares, so equal objects always give equal hash
        /// codes. QueueId has a public setter, so changing it while the instance is in a HashSet or
        /// is a Dictionary key leaves it filed under the old hash, and lookups then miss it.
        /// </summary>
        public override int GetHashCode()
        {
            return mQueueId.GetHashCode();
        }

        #endregion
    }
}
