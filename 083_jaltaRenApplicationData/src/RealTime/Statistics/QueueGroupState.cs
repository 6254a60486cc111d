/*
 * Holds one queue group's live statistics as a bindable set of properties. It covers the current
 * snapshot (waiting conversations, agent counts, the longest wait), running totals for today, the
 * same figures over the last hour and the last 15 minutes, counts and percentages split across
 * four numbered agent groups, and the time of the last received update. Each property is a private
 * backing field whose setter goes through the SetPropertyValue helper inherited from
 * NotifyPropertyChangedBase. The class computes nothing: every figure is stored exactly as a
 * caller assigns it, and identity depends only on QueueGroupId.
 */
using jaltaRen.Framework.Common.PropertyServices;
using System;

namespace jaltaRen.Application.Data.RealTime.Statistics
{
    /// <summary>
    /// A mutable statistics record in which no property depends on another. Any consistency between
    /// related figures, such as a count and its percentage, or a total and its average, must come
    /// from whoever fills the instance.
    /// </summary>
    public class QueueGroupState : NotifyPropertyChangedBase
    {
        /// <summary>
        /// The one field that Equals and GetHashCode read, so it defines which queue group this
        /// state object stands for.
        /// </summary>
        private Guid mQueueGroupId;
        /// <summary>
        /// Has a public setter even though it drives equality and hashing. An instance must not
        /// have its id changed while it sits in a hashed collection, or it will no longer be found
        /// under its new hash.
        /// </summary>
        public Guid QueueGroupId
        {
            get { return mQueueGroupId; }
            // Every setter in this class passes its backing field by ref, along with its own
            // property name as a hand-typed string literal. Nothing ties that string to the
            // property, so renaming a property means editing the literal in the same line as well.
            set { SetPropertyValue(ref mQueueGroupId, value, "QueueGroupId"); }
        }

        /// <summary>
        /// Display name of the group, stored as given. It has no connection to equality, so two
        /// states with different names but the same id still compare equal.
        /// </summary>
        private string mQueueGroupName;
        public string QueueGroupName
        {
            get { return mQueueGroupName; }
            set { SetPropertyValue(ref mQueueGroupName, value, "QueueGroupName"); }
        }

        /// <summary>
        /// Kept as a plain string alongside the name. This class does no parsing or checking of its
        /// content.
        /// </summary>
        private string mQueueGroupReporting;
        public string QueueGroupReporting
        {
            get { return mQueueGroupReporting; }
            set { SetPropertyValue(ref mQueueGroupReporting, value, "QueueGroupReporting"); }
        }

        /// <summary>
        /// Start of the current-snapshot figures. These count what is happening now rather than
        /// over a time window, unlike the Today, InTheLastHour and InTheLast15Minutes groups
        /// further down.
        /// </summary>
        private int mWaitingConversations;
        public int WaitingConversations
        {
            get { return mWaitingConversations; }
            set { SetPropertyValue(ref mWaitingConversations, value, "WaitingConversations"); }
        }

        /// <summary>
        /// A duration, stored independently of LongestWaitingStartedTime further down. Nothing here
        /// keeps the two in step, so a caller that updates one should update the other.
        /// </summary>
        private TimeSpan mLongestWaitingConversationDuration;
        public TimeSpan LongestWaitingConversationDuration
        {
            get { return mLongestWaitingConversationDuration; }
            set { SetPropertyValue(ref mLongestWaitingConversationDuration, value, "LongestWaitingConversationDuration"); }
        }

        /// <summary>
        /// The agent state counters from here through AgentsUnavailable are separate ints. No sum
        /// or total is enforced across them, and nothing here stops a negative value being stored.
        /// </summary>
        private int mAgentsAvailable;
        public int AgentsAvailable
        {
            get { return mAgentsAvailable; }
            set { SetPropertyValue(ref mAgentsAvailable, value, "AgentsAvailable"); }
        }

        private int mAgentsOnAcdConversations;
        public int AgentsOnAcdConversations
        {
            get { return mAgentsOnAcdConversations; }
            set { SetPropertyValue(ref mAgentsOnAcdConversations, value, "AgentsOnAcdConversations"); }
        }

        private int mAgentsOnNonAcdConversations;
        public int AgentsOnNonAcdConversations
        {
            get { return mAgentsOnNonAcdConversations; }
            set { SetPropertyValue(ref mAgentsOnNonAcdConversations, value, "AgentsOnNonAcdConversations"); }
        }

        private int mAgentsOnOutboundConversations;
        public int AgentsOnOutboundConversations
        {
            get { return mAgentsOnOutboundConversations; }
            set { SetPropertyValue(ref mAgentsOnOutboundConversations, value, "AgentsOnOutboundConversations"); }
        }

        private int mAgentsIdle;
        public int AgentsIdle
        {
            get { return mAgentsIdle; }
            set { SetPropertyValue(ref mAgentsIdle, value, "AgentsIdle"); }
        }

        private int mAgentsUnavailable;
        public int AgentsUnavailable
        {
            get { return mAgentsUnavailable; }
            set { SetPropertyValue(ref mAgentsUnavailable, value, "AgentsUnavailable"); }
        }

        /// <summary>
        /// Start of the figures accumulated for the current day. This class never resets them;
        /// clearing them at a day boundary is up to the caller.
        /// </summary>
        private int mOfferedConversationsToday;
        public int OfferedConversationsToday
        {
            get { return mOfferedConversationsToday; }
            set { SetPropertyValue(ref mOfferedConversationsToday, value, "OfferedConversationsToday"); }
        }

        private int mAnsweredConversationsToday;
        public int AnsweredConversationsToday
        {
            get { return mAnsweredConversationsToday; }
            set { SetPropertyValue(ref mAnsweredConversationsToday, value, "AnsweredConversationsToday"); }
        }

        private int mAbandonedConversationsToday;
        public int AbandonedConversationsToday
        {
            get { return mAbandonedConversationsToday; }
            set { SetPropertyValue(ref mAbandonedConversationsToday, value, "AbandonedConversationsToday"); }
        }

        private int mInterflowedConversationsToday;
        public int InterflowedConversationsToday
        {
            get { return mInterflowedConversationsToday; }
            set { SetPropertyValue(ref mInterflowedConversationsToday, value, "InterflowedConversationsToday"); }
        }

        private int mRequeuedConversationsToday;
        public int RequeuedConversationsToday
        {
            get { return mRequeuedConversationsToday; }
            set { SetPropertyValue(ref mRequeuedConversationsToday, value, "RequeuedConversationsToday"); }
        }

        /// <summary>
        /// Averages are assigned directly, not derived from a count and a total. For example, with
        /// 10 answered conversations totalling 50 minutes, a caller must set 5 minutes here itself.
        /// </summary>
        private TimeSpan mAnsweredConversationsAverageDurationToday;
        public TimeSpan AnsweredConversationsAverageDurationToday
        {
            get { return mAnsweredConversationsAverageDurationToday; }
            set { SetPropertyValue(ref mAnsweredConversationsAverageDurationToday, value, "AnsweredConversationsAverageDurationToday"); }
        }

        private TimeSpan mAbandonedConversationsAverageDurationToday;
        public TimeSpan AbandonedConversationsAverageDurationToday
        {
            get { return mAbandonedConversationsAverageDurationToday; }
            set { SetPropertyValue(ref mAbandonedConversationsAverageDurationToday, value, "AbandonedConversationsAverageDurationToday"); }
        }

        private TimeSpan mConversationAverageDurationToday;
        public TimeSpan ConversationAverageDurationToday
        {
            get { return mConversationAverageDurationToday; }
            set { SetPropertyValue(ref mConversationAverageDurationToday, value, "ConversationAverageDurationToday"); }
        }

        /// <summary>
        /// Percentages are whole ints. A value such as 87.5 must be rounded or truncated before it
        /// is assigned, and nothing in this class limits it to the range 0 to 100.
        /// </summary>
        private int mServiceLevelPercentageToday;
        public int ServiceLevelPercentageToday
        {
            get { return mServiceLevelPercentageToday; }
            set { SetPropertyValue(ref mServiceLevelPercentageToday, value, "ServiceLevelPercentageToday"); }
        }

        /// <summary>
        /// Assigned on its own, so it can disagree with the Offered and Answered counts if a caller
        /// updates only some of them. With 40 offered and 30 answered, for example, the matching
        /// value would be 75.
        /// </summary>
        private int mAnsweredConversationsPercentageToday;
        public int AnsweredConversationsPercentageToday
        {
            get { return mAnsweredConversationsPercentageToday; }
            set { SetPropertyValue(ref mAnsweredConversationsPercentageToday, value, "AnsweredConversationsPercentageToday"); }
        }

        /// <summary>
        /// The per-agent-group percentages come as exactly four numbered properties, paired with
        /// the four counts further down. A fifth group would need new fields and properties, each
        /// with its own name literal.
        /// </summary>
        private int mAnsweredConversationsPercentageByAgentGroup1Today;
        public int AnsweredConversationsPercentageByAgentGroup1Today
        {
            get { return mAnsweredConversationsPercentageByAgentGroup1Today; }
            set { SetPropertyValue(ref mAnsweredConversationsPercentageByAgentGroup1Today, value, "AnsweredConversationsPercentageByAgentGroup1Today"); }
        }

        private int mAnsweredConversationsPercentageByAgentGroup2Today;
        public int AnsweredConversationsPercentageByAgentGroup2Today
        {
            get { return mAnsweredConversationsPercentageByAgentGroup2Today; }
            set { SetPropertyValue(ref mAnsweredConversationsPercentageByAgentGroup2Today, value, "AnsweredConversationsPercentageByAgentGroup2Today"); }
        }

        private int mAnsweredConversationsPercentageByAgentGroup3Today;
        public int AnsweredConversationsPercentageByAgentGroup3Today
        {
            get { return mAnsweredConversationsPercentageByAgentGroup3Today; }
            set { SetPropertyValue(ref mAnsweredConversationsPercentageByAgentGroup3Today, value, "AnsweredConversationsPercentageByAgentGroup3Today"); }
        }

        private int mAnsweredConversationsPercentageByAgentGroup4Today;
        public int AnsweredConversationsPercentageByAgentGroup4Today
        {
            get { return mAnsweredConversationsPercentageByAgentGroup4Today; }
            set { SetPropertyValue(ref mAnsweredConversationsPercentageByAgentGroup4Today, value, "AnsweredConversationsPercentageByAgentGroup4Today"); }
        }

        /// <summary>
        /// A total for the day, kept apart from ConversationAverageDurationToday. Neither is
        /// computed from the other in this class.
        /// </summary>
        private TimeSpan mConversationTotalDurationToday;
        public TimeSpan ConversationTotalDurationToday
        {
            get { return mConversationTotalDurationToday; }
            set { SetPropertyValue(ref mConversationTotalDurationToday, value, "ConversationTotalDurationToday"); }
        }

        /// <summary>
        /// Two transfer counters sit side by side. This one carries the Today suffix, while the
        /// next has no time window in its name, and the class treats them as unrelated values.
        /// </summary>
        private int mTransfersToUnavailableQueueTotalToday;
        public int TransfersToUnavailableQueueTotalToday
        {
            get { return mTransfersToUnavailableQueueTotalToday; }
            set { SetPropertyValue(ref mTransfersToUnavailableQueueTotalToday, value, "TransfersToUnavailableQueueTotalToday"); }
        }

        /// <summary>
        /// Has no time window in its name, unlike its neighbour. It is still just an int the caller
        /// overwrites, with no link to the Today total.
        /// </summary>
        private int mTransfersToUnavailableQueue;
        public int TransfersToUnavailableQueue
        {
            get { return mTransfersToUnavailableQueue; }
            set { SetPropertyValue(ref mTransfersToUnavailableQueue, value, "TransfersToUnavailableQueue"); }
        }

        /// <summary>
        /// Start of the last-hour window. These values are only as fresh as the caller's last
        /// assignment; this class does not slide the window or expire old data.
        /// </summary>
        private int mOfferedConversationsInTheLastHour;
        public int OfferedConversationsInTheLastHour
        {
            get { return mOfferedConversationsInTheLastHour; }
            set { SetPropertyValue(ref mOfferedConversationsInTheLastHour, value, "OfferedConversationsInTheLastHour"); }
        }

        private TimeSpan mAnsweredConversationsAverageDurationInTheLastHour;
        public TimeSpan AnsweredConversationsAverageDurationInTheLastHour
        {
            get { return mAnsweredConversationsAverageDurationInTheLastHour; }
            set { SetPropertyValue(ref mAnsweredConversationsAverageDurationInTheLastHour, value, "AnsweredConversationsAverageDurationInTheLastHour"); }
        }

        private int mAnsweredConversationsPercentageInTheLastHour;
        public int AnsweredConversationsPercentageInTheLastHour
        {
            get { return mAnsweredConversationsPercentageInTheLastHour; }
            set { SetPropertyValue(ref mAnsweredConversationsPercentageInTheLastHour, value, "AnsweredConversationsPercentageInTheLastHour"); }
        }

        private int mServiceLevelPercentageInTheLastHour;
        public int ServiceLevelPercentageInTheLastHour
        {
            get { return mServiceLevelPercentageInTheLastHour; }
            set { SetPropertyValue(ref mServiceLevelPercentageInTheLastHour, value, "ServiceLevelPercentageInTheLastHour"); }
        }

        private int mAnsweredConversationsInTheLastHour;
        public int AnsweredConversationsInTheLastHour
        {
            get { return mAnsweredConversationsInTheLastHour; }
            set { SetPropertyValue(ref mAnsweredConversationsInTheLastHour, value, "AnsweredConversationsInTheLastHour"); }
        }

        private int mAbandonedConversationsInTheLastHour;
        public int AbandonedConversationsInTheLastHour
        {
            get { return mAbandonedConversationsInTheLastHour; }
            set { SetPropertyValue(ref mAbandonedConversationsInTheLastHour, value, "AbandonedConversationsInTheLastHour"); }
        }

        private int mInterflowedConversationsInTheLastHour;
        public int InterflowedConversationsInTheLastHour
        {
            get { return mInterflowedConversationsInTheLastHour; }
            set { SetPropertyValue(ref mInterflowedConversationsInTheLastHour, value, "InterflowedConversationsInTheLastHour"); }
        }

        /// <summary>
        /// A per-window agent figure that sits among the conversation counts. It is separate from
        /// the current-snapshot AgentsUnavailable.
        /// </summary>
        private int mAgentsUnavailableInTheLastHour;
        public int AgentsUnavailableInTheLastHour
        {
            get { return mAgentsUnavailableInTheLastHour; }
            set { SetPropertyValue(ref mAgentsUnavailableInTheLastHour, value, "AgentsUnavailableInTheLastHour"); }
        }

        private TimeSpan mConversationAverageDurationInTheLastHour;
        public TimeSpan ConversationAverageDurationInTheLastHour
        {
            get { return mConversationAverageDurationInTheLastHour; }
            set { SetPropertyValue(ref mConversationAverageDurationInTheLastHour, value, "ConversationAverageDurationInTheLastHour"); }
        }

        /// <summary>
        /// Start of the 15-minute window, which mirrors most of the last-hour set. Like those, it
        /// is stored as given and never recalculated here.
        /// </summary>
        private int mOfferedConversationsInTheLast15Minutes;
        public int OfferedConversationsInTheLast15Minutes
        {
            get { return mOfferedConversationsInTheLast15Minutes; }
            set { SetPropertyValue(ref mOfferedConversationsInTheLast15Minutes, value, "OfferedConversationsInTheLast15Minutes"); }
        }

        private TimeSpan mConversationAverageDurationInTheLast15Minutes;
        public TimeSpan ConversationAverageDurationInTheLast15Minutes
        {
            get { return mConversationAverageDurationInTheLast15Minutes; }
            set { SetPropertyValue(ref mConversationAverageDurationInTheLast15Minutes, value, "ConversationAverageDurationInTheLast15Minutes"); }
        }

        private int mAnsweredConversationsPercentageInTheLast15Minutes;
        public int AnsweredConversationsPercentageInTheLast15Minutes
        {
            get { return mAnsweredConversationsPercentageInTheLast15Minutes; }
            set { SetPropertyValue(ref mAnsweredConversationsPercentageInTheLast15Minutes, value, "AnsweredConversationsPercentageInTheLast15Minutes"); }
        }

        private int mServiceLevelPercentageInTheLast15Minutes;
        public int ServiceLevelPercentageInTheLast15Minutes
        {
            get { return mServiceLevelPercentageInTheLast15Minutes; }
            set { SetPropertyValue(ref mServiceLevelPercentageInTheLast15Minutes, value, "ServiceLevelPercentageInTheLast15Minutes"); }
        }

        private int mAnsweredConversationsInTheLast15Minutes;
        public int AnsweredConversationsInTheLast15Minutes
        {
            get { return mAnsweredConversationsInTheLast15Minutes; }
            set { SetPropertyValue(ref mAnsweredConversationsInTheLast15Minutes, value, "AnsweredConversationsInTheLast15Minutes"); }
        }

        private int mAbandonedConversationsInTheLast15Minutes;
        public int AbandonedConversationsInTheLast15Minutes
        {
            get { return mAbandonedConversationsInTheLast15Minutes; }
            set { SetPropertyValue(ref mAbandonedConversationsInTheLast15Minutes, value, "AbandonedConversationsInTheLast15Minutes"); }
        }

        private int mInterflowedConversationsInTheLast15Minutes;
        public int InterflowedConversationsInTheLast15Minutes
        {
            get { return mInterflowedConversationsInTheLast15Minutes; }
            set { SetPropertyValue(ref mInterflowedConversationsInTheLast15Minutes, value, "InterflowedConversationsInTheLast15Minutes"); }
        }

        private int mAgentsUnavailableInTheLast15Minutes;
        public int AgentsUnavailableInTheLast15Minutes
        {
            get { return mAgentsUnavailableInTheLast15Minutes; }
            set { SetPropertyValue(ref mAgentsUnavailableInTheLast15Minutes, value, "AgentsUnavailableInTheLast15Minutes"); }
        }

        /// <summary>
        /// Placed after the other 15-minute members rather than with them. Its position in the
        /// class has no effect on how it is set or compared.
        /// </summary>
        private TimeSpan mAnsweredConversationsAverageDurationInTheLast15Minutes;
        public TimeSpan AnsweredConversationsAverageDurationInTheLast15Minutes
        {
            get { return mAnsweredConversationsAverageDurationInTheLast15Minutes; }
            set { SetPropertyValue(ref mAnsweredConversationsAverageDurationInTheLast15Minutes, value, "AnsweredConversationsAverageDurationInTheLast15Minutes"); }
        }

        /// <summary>
        /// Abandoned percentages for all three windows sit together here, apart from their matching
        /// counts. As with the other percentages, these are ints with no range check in this class.
        /// </summary>
        private int mAbandonedConversationsPercentageToday;
        public int AbandonedConversationsPercentageToday
        {
            get { return mAbandonedConversationsPercentageToday; }
            set { SetPropertyValue(ref mAbandonedConversationsPercentageToday, value, "AbandonedConversationsPercentageToday"); }
        }

        private int mAbandonedConversationsPercentageInTheLastHour;
        public int AbandonedConversationsPercentageInTheLastHour
        {
            get { return mAbandonedConversationsPercentageInTheLastHour; }
            set { SetPropertyValue(ref mAbandonedConversationsPercentageInTheLastHour, value, "AbandonedConversationsPercentageInTheLastHour"); }
        }

        private int mAbandonedConversationsPercentageInTheLast15Minutes;
        public int AbandonedConversationsPercentageInTheLast15Minutes
        {
            get { return mAbandonedConversationsPercentageInTheLast15Minutes; }
            set { SetPropertyValue(ref mAbandonedConversationsPercentageInTheLast15Minutes, value, "AbandonedConversationsPercentageInTheLast15Minutes"); }
        }

        /// <summary>
        /// Day totals of agent time, held as TimeSpans. TimeSpan allows negative values, and
        /// nothing here rejects one.
        /// </summary>
        private TimeSpan mWorkTimerTotalDurationToday;
        public TimeSpan WorkTimerTotalDurationToday
        {
            get { return mWorkTimerTotalDurationToday; }
            set { SetPropertyValue(ref mWorkTimerTotalDurationToday, value, "WorkTimerTotalDurationToday"); }
        }

        private TimeSpan mMakeBusyTotalDurationToday;
        public TimeSpan MakeBusyTotalDurationToday
        {
            get { return mMakeBusyTotalDurationToday; }
            set { SetPropertyValue(ref mMakeBusyTotalDurationToday, value, "MakeBusyTotalDurationToday"); }
        }

        private TimeSpan mAgentLoggedInTotalDurationToday;
        public TimeSpan AgentLoggedInTotalDurationToday
        {
            get { return mAgentLoggedInTotalDurationToday; }
            set { SetPropertyValue(ref mAgentLoggedInTotalDurationToday, value, "AgentLoggedInTotalDurationToday"); }
        }

        /// <summary>
        /// Counts that pair with the four percentage properties higher up. A percentage of 25 would
        /// match 10 answered out of 40 offered, but this class does not enforce that relationship.
        /// </summary>
        private int mAnsweredConversationsByAgentGroup1Today;
        public int AnsweredConversationsByAgentGroup1Today
        {
            get { return mAnsweredConversationsByAgentGroup1Today; }
            set { SetPropertyValue(ref mAnsweredConversationsByAgentGroup1Today, value, "AnsweredConversationsByAgentGroup1Today"); }
        }

        private int mAnsweredConversationsByAgentGroup2Today;
        public int AnsweredConversationsByAgentGroup2Today
        {
            get { return mAnsweredConversationsByAgentGroup2Today; }
            set { SetPropertyValue(ref mAnsweredConversationsByAgentGroup2Today, value, "AnsweredConversationsByAgentGroup2Today"); }
        }

        private int mAnsweredConversationsByAgentGroup3Today;
        public int AnsweredConversationsByAgentGroup3Today
        {
            get { return mAnsweredConversationsByAgentGroup3Today; }
            set { SetPropertyValue(ref mAnsweredConversationsByAgentGroup3Today, value, "AnsweredConversationsByAgentGroup3Today"); }
        }

        private int mAnsweredConversationsByAgentGroup4Today;
        public int AnsweredConversationsByAgentGroup4Today
        {
            get { return mAnsweredConversationsByAgentGroup4Today; }
            set { SetPropertyValue(ref mAnsweredConversationsByAgentGroup4Today, value, "AnsweredConversationsByAgentGroup4Today"); }
        }

        /// <summary>
        /// Not updated automatically when another property changes. A caller that wants it to
        /// reflect the latest data must assign it alongside the other values. Its DateTimeKind is
        /// whatever the caller supplies.
        /// </summary>
        private DateTime mTimeOfLastReceivedUpdate;
        public DateTime TimeOfLastReceivedUpdate
        {
            get { return mTimeOfLastReceivedUpdate; }
            set { SetPropertyValue(ref mTimeOfLastReceivedUpdate, value, "TimeOfLastReceivedUpdate"); }
        }

        /// <summary>
        /// Stored as supplied. This class has no logic that estimates the wait from the waiting or
        /// agent counts.
        /// </summary>
        private TimeSpan mEstimatedWaitTimeForNewConversations;
        public TimeSpan EstimatedWaitTimeForNewConversations
        {
            get { return mEstimatedWaitTimeForNewConversations; }
            set { SetPropertyValue(ref mEstimatedWaitTimeForNewConversations, value, "EstimatedWaitTimeForNewConversations"); }
        }

        /// <summary>
        /// A flag for the group, stored as given. It does not alter or hide any of the counters
        /// here.
        /// </summary>
        private bool mIsInDoNotDisturb;
        public bool IsInDoNotDisturb
        {
            get { return mIsInDoNotDisturb; }
            set { SetPropertyValue(ref mIsInDoNotDisturb, value, "IsInDoNotDisturb"); }
        }

        /// <summary>
        /// A point in time that sits next to LongestWaitingConversationDuration. Since both are set
        /// separately, the duration is not recalculated from this start time as the clock moves on.
        /// </summary>
        private DateTime mLongestWaitingStartedTime;
        public DateTime LongestWaitingStartedTime
        {
            get { return mLongestWaitingStartedTime; }
            set { SetPropertyValue(ref mLongestWaitingStartedTime, value, "LongestWaitingStartedTime"); }
        }

        /// <summary>
        /// A second Guid on the state, separate from QueueGroupId. Equals and GetHashCode ignore it
        /// entirely.
        /// </summary>
        private Guid mLongestWaitingStartedTimeMediaServerId;
        public Guid LongestWaitingStartedTimeMediaServerId
        {
            get { return mLongestWaitingStartedTimeMediaServerId; }
            set { SetPropertyValue(ref mLongestWaitingStartedTimeMediaServerId, value, "LongestWaitingStartedTimeMediaServerId"); }
        }

        /// <summary>
        /// Equality is identity by group id alone. Two instances with completely different
        /// statistics but the same QueueGroupId are equal, so replacing an item in a list or set by
        /// Equals matches on the group, not on the figures.
        /// </summary>
        public override bool Equals(object @object)
        {

            // The as cast yields null for a null argument or an unrelated type, which sends both
            // cases to false. An instance of a class derived from this one passes the cast and can
            // compare equal.
            QueueGroupState aQueueGroupState = @object as QueueGroupState;

            // The null check must come first, because reading QueueGroupId on a failed cast would
            // throw.
            return aQueueGroupState != null && this.QueueGroupId == aQueueGroupState.QueueGroupId;
        }

        /// <summary>
        /// Hashes the same single field that Equals compares. Equal objects therefore always
        /// produce equal hash codes, which Dictionary and HashSet lookups depend on.
        /// </summary>
        public override int GetHashCode()
        {
            // Reads the backing field directly. It holds the same value that the QueueGroupId
            // getter returns.
            return mQueueGroupId.GetHashCode();
        }
    }
}
