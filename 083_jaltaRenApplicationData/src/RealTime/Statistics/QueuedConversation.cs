using jaltaRen.Framework.Common.PropertyServices;
using jaltaRen.Framework.ContactCenterManagement.Realtime;
using System;
using jaltaRen.CallControl.Events;

namespace jaltaRen.Application.Data.RealTime.Statistics
{
    /// <summary>
    /// The <see cref="QueuedConversation"/> class provides a Realtime data source used in the MAX Realtime application. 
    /// The class represents any type of conversation and is used to monitor/track the queued conversations from the supervisor's perspective in a call center.
    /// </summary>
    public class QueuedConversation : Conversation
    {
        private Guid mQueueId;
        /// <summary>
        /// Gets/sets the unique queue identifier associated with this conversation.
        /// </summary>
        /// <remarks>
        /// The queue id can be used to relate the conversation to a specific queue, which is
        /// useful in scenarios where multiple queues exist in a contact center.
        /// </remarks>
        public Guid QueueId
        {
            get
            {
                return mQueueId;
            }
            set
            {
                base.SetPropertyValue( ref mQueueId, value, () => QueueId );
            }
        }

        private string mQueueName;
        /// <summary>
        /// Gets/sets the name of the queue associated with this conversation.
        /// </summary>        
        public string QueueName
        {
            get { return mQueueName; }
            set { base.SetPropertyValue(ref mQueueName, value, () => QueueName); }
        }

        private string mQueueDialable;
        /// <summary>
        /// Gets/sets the dialable number of the queue associated with this conversation. This property corresponds to the
        /// "['Queue'].Dialable" user-defined data key, and if it is not defined properly this property will be empty.
        /// </summary>
        public string QueueDialable
        {
            get { return mQueueDialable; }
            set { base.SetPropertyValue(ref mQueueDialable, value, () => QueueDialable); }
        }

        /// <summary>
        /// Equality and hashing ignore position, priority and state, so reordering the queue never
        /// changes a record's identity.
        /// </summary>
        private int mPositionInQueue;
        /// <summary>
        /// Gets/sets the position of the conversation within the queue.
        /// </summary>
        /// <remarks>
        /// The PositionInQueue property can be used to determine the order of all the conversations
        /// within the contact center.
        /// </remarks>
        public int PositionInQueue
        {
            get
            {
                return mPositionInQueue;
            }
            set
            {
                base.SetPropertyValue( ref mPositionInQueue, value, () => PositionInQueue );
            }
        }

        private CallState mConversationState;
        /// <summary>
        /// Gets/sets the state of the conversation.
        /// </summary>
        public CallState ConversationState
        {
            get { return mConversationState; }
            set { base.SetPropertyValue(ref mConversationState, value, () => ConversationState); }
        }

        private DateTime mTimeOfferedToQueue;
        /// <summary>
        /// Gets/sets a DateTime which is representative of the time when the conversation was placed in queue.
        /// </summary>
        public DateTime TimeOfferedToQueue
        {
            get { return mTimeOfferedToQueue; }
            set { base.SetPropertyValue(ref mTimeOfferedToQueue, value, () => TimeOfferedToQueue); }
        }

        private DateTime mTimeOfferedToSystem;
        /// <summary>
        /// Gets/sets the time that the conversation arrived in the contact center system.
        /// </summary>
        public DateTime TimeOfferedToSystem
        {
            get { return mTimeOfferedToSystem; }
            set { base.SetPropertyValue(ref mTimeOfferedToSystem, value, () => TimeOfferedToSystem); }
        }

        private int mTransferCount;
        /// <summary>
        /// Gets/sets the count of how many transfers the conversation has participated in.
        /// </summary>
        public int TransferCount
        {
            get { return mTransferCount; }
            set { base.SetPropertyValue(ref mTransferCount, value, () => TransferCount); }
        }

        private int mPriority;
        /// <summary>
        /// Gets/sets the priority of the conversation. As a reminder, priorities are used to determine that order in which conversations are routed to agents.
        /// </summary>
        public int Priority
        {
            get { return mPriority; }
            set { base.SetPropertyValue(ref mPriority, value, () => Priority); }
        }

        private string mQueueReporting;
        /// <summary>
        /// Gets/sets the reporting/skill name of the queue associated with this conversation.
        /// </summary>
        public string QueueReporting
        {
            get { return mQueueReporting; }
            set { base.SetPropertyValue(ref mQueueReporting, value, () => QueueReporting); }
        }

        private TimeSpan mEstimatedWaitTime;
        /// <summary>
        /// Gets/sets a TimeSpan value which is representative of the estimated wait time for the conversation.
        /// </summary>
        public TimeSpan EstimatedWaitTime
        {
            get { return mEstimatedWaitTime; }
            set { base.SetPropertyValue(ref mEstimatedWaitTime, value, () => EstimatedWaitTime); }
        }

        private TimeSpan mTargetTimeForServiceLevel;
        /// <summary>
        /// Gets/sets a TimeSpan value representing the target time in which a conversation should be answered(in seconds).
        /// </summary>
        public TimeSpan TargetTimeForServiceLevel
        {
            get { return mTargetTimeForServiceLevel; }
            set { base.SetPropertyValue(ref mTargetTimeForServiceLevel, value, () => TargetTimeForServiceLevel); }
        }

        private String mCallID;
        /// <summary>
        /// Gets/sets the CallID of the queued conversation.
        /// </summary>
        public String CallID
        {
            get { return mCallID; }
            set { base.SetPropertyValue(ref mCallID, value, () => CallID); }
        }

        /// <summary>
        /// Equal only when both the conversation id and the queue match, so one conversation
        /// waiting in two queues yields two records.
        /// </summary>
        public override bool Equals(object @object)
        {
            var temp = @object as QueuedConversation;
            return temp != null &&
                   base.Equals(temp) &&
                   QueueId.Equals(temp.QueueId);
        }

        /// <summary>
        /// Does not call the base hash, so a null ConversationId is tolerated here, though Equals
        /// still throws in that case.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = (int)QueueId.GetHashCode();
            // Multiplying by the prime 397 before the XOR keeps swapped values from colliding; for
            // example queue hash 1 and id hash 2 give 397 ^ 2 = 399, while queue hash 2 and id
            // hash 1 give 794 ^ 1 = 795.
            hashCode = (hashCode * 397) ^ (ConversationId != null ? ConversationId.GetHashCode() : 0);
            return hashCode;
        }
    }
}
