using System;
using System.Collections.Generic;
using jaltaRen.CCS.Data;
using jaltaRen.Framework.ContactCenterManagement.Realtime;
using jaltaRen.Framework.Common.PropertyServices;
using jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData;

namespace jaltaRen.Application.Data.RealTime.Statistics
{
    /// <summary>
    /// The <see cref="AcdConversation"/> class provides a Realtime data source used in the MAX Realtime application. 
    /// The class represents an ACD conversation and is used to monitor/track the states of supervisors within a call center.
    /// </summary>
    public class AcdConversation : Conversation
    {
        #region AgentInfo

        /// <summary>
        /// Part of AcdConversation identity: one conversation handled by two agents gives two
        /// distinct records.
        /// </summary>
        private Guid mAgentId;
        /// <summary>
        /// Gets/sets the unique agent identifier associated with the <see cref="AcdConversation"/>.
        /// </summary>
        public Guid AgentId
        {
            get
            {
                return mAgentId;
            }
            set
            {
                base.SetPropertyValue(ref mAgentId, value, () => AgentId);
            }
        }

        private string mAgentFirstName;
        /// <summary>
        /// Gets/sets the agent's first name.
        /// </summary>
        public string AgentFirstName
        {
            get { return mAgentFirstName; }
            set { base.SetPropertyValue(ref mAgentFirstName, value, () => AgentFirstName); }
        }

        private string mAgentLastName;
        /// <summary>
        /// Gets/sets the agent's last name.
        /// </summary>
        public string AgentLastName
        {
            get { return mAgentLastName; }
            set { base.SetPropertyValue(ref mAgentLastName, value, () => AgentLastName); }
        }

        private string mAgentReporting;
        /// <summary>
        /// Gets/sets the agent's reporting/skill name.
        /// </summary>
        public string AgentReporting
        {
            get { return mAgentReporting; }
            set { base.SetPropertyValue(ref mAgentReporting, value, () => AgentReporting); }
        }
        #endregion AgentInfo
        private ConversationState mConversationState;
        /// <summary>
        /// Gets/sets the agent state regarding this conversation.
        /// </summary>
        public ConversationState ConversationState
        {
            get { return mConversationState; }
            set { base.SetPropertyValue(ref mConversationState, value, () => ConversationState); }
        }

        private ConversationDirection mConversationDirection;
        /// <summary>
        /// Gets/sets the direction of the conversation (inbound, outbound, internal).
        /// </summary>
        public ConversationDirection ConversationDirection
        {
            get { return mConversationDirection; }
            set { base.SetPropertyValue(ref mConversationDirection, value, () => ConversationDirection); }
        }

        private ConversationType mConversationType;
        /// <summary>
        /// Gets/sets the media type of the conversation (phone, chat, email, sms).
        /// </summary>
        public ConversationType ConversationType
        {
            get { return mConversationType; }
            set { base.SetPropertyValue(ref mConversationType, value, () => ConversationType); }
        }

        private DateTime mTimeOfferedToAgent;
        /// <summary>
        /// Gets/sets a DateTime representing the time that the conversation was offered to an agent.
        /// </summary>
        public DateTime TimeOfferedToAgent
        {
            get { return mTimeOfferedToAgent; }
            set { base.SetPropertyValue(ref mTimeOfferedToAgent, value, () => TimeOfferedToAgent); }
        }

        private DateTime mTimeOfLastAgentResponse;
        /// <summary>
        /// Gets/sets a DateTime representing the time of the last agent response message for this conversation.
        /// </summary>
        public DateTime TimeOfLastAgentResponse
        {
            get { return mTimeOfLastAgentResponse; }
            set { base.SetPropertyValue(ref mTimeOfLastAgentResponse, value, () => TimeOfLastAgentResponse); }
        }

        private DateTime mTimeOfLastCustomerResponse;
        /// <summary>
        /// Gets/sets a DateTime representing the time of the last customer response message for this conversation.
        /// </summary>
        public DateTime TimeOfLastCustomerResponse
        {
            get { return mTimeOfLastCustomerResponse; }
            set { base.SetPropertyValue(ref mTimeOfLastCustomerResponse, value, () => TimeOfLastCustomerResponse); }
        }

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
                base.SetPropertyValue(ref mQueueId, value, () => QueueId);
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

        private String mQueueReporting;
        /// <summary>
        /// Gets/sets the reporting/skill name of the queue associated with this conversation.
        /// </summary>
        public String QueueReporting
        {
            get { return mQueueReporting; }
            set { base.SetPropertyValue(ref mQueueReporting, value, () => QueueReporting); }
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

        private DateTime mTimeOfferedToQueue;
        /// <summary>
        /// Gets/sets a DateTime which is representative of the time when the conversation was placed in queue.
        /// </summary>
        public DateTime TimeOfferedToQueue
        {
            get { return mTimeOfferedToQueue; }
            set { base.SetPropertyValue(ref mTimeOfferedToQueue, value, () => TimeOfferedToQueue); }
        }

        private TimeSpan mDurationInQueue;
        /// <summary>
        /// Gets/sets the amount of time which this particular conversation was in queue.
        /// </summary>
        public TimeSpan DurationInQueue
        {
            get { return mDurationInQueue; }
            set { base.SetPropertyValue(ref mDurationInQueue, value, () => DurationInQueue); }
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

        /// <summary>
        /// The value is a TimeSpan, so it carries its own unit; the seconds noted above refer only
        /// to how the target is commonly set.
        /// </summary>
        private TimeSpan mTargetTimeForServiceLevel;
        /// <summary>
        /// Gets/sets a TimeSpan value representing the target time in which a conversation should be answered(in seconds).
        /// </summary>
        public TimeSpan TargetTimeForServiceLevel
        {
            get { return mTargetTimeForServiceLevel; }
            set { base.SetPropertyValue(ref mTargetTimeForServiceLevel, value, () => TargetTimeForServiceLevel); }
        }

        private DateTime mTimeOfLastTransition;
        /// <summary>
        /// Gets/sets a DateTime value representing the time of the last state transition of this conversation.
        /// </summary>
        public DateTime TimeOfLastTransition
        {
            get { return mTimeOfLastTransition; }
            set { base.SetPropertyValue(ref mTimeOfLastTransition, value, () => TimeOfLastTransition); }
        }

        private bool mNative;
        /// <summary>
        /// Gets/sets a value indicating whether or not a conversation should be counted in any
        /// of the grid counters.  Native restores the original behavior of the counters.  Non-native
        /// events (events that did not originate from another agent), should have Native set to FALSE.
        /// </summary>
        public bool Native
        {
            get { return mNative; }
            set { base.SetPropertyValue(ref mNative, value, () => Native); }
        }

        /// <summary>
        /// Changing members of the set raises no notification; only assigning a new set does.
        /// </summary>
        private HashSet<AgentInboxUiAction> mUiState;
        /// <summary>
        /// Gets a collection of <see cref="AgentInboxUiAction"/>s enabled on the client for this conversation.
        /// </summary>
        public HashSet<AgentInboxUiAction> UiState
        {
            get { return mUiState; }
            set { base.SetPropertyValue(ref mUiState, value, () => UiState); }
        }

        /// <summary>
        /// Base equality checks the id, then the agent must match too; an instance of the base
        /// class alone never equals an AcdConversation.
        /// </summary>
        public override bool Equals(object @object)
        {
            var temp = @object as AcdConversation;
            // The base call fails early for any object that is not a Conversation, so the cast
            // check here only rules out other subclasses.
            return (base.Equals(@object) &&
                   temp != null &&
                   temp.AgentId == AgentId);
        }

        /// <summary>
        /// XOR of the id hash and the agent hash keeps records with equal ids and agents in one
        /// bucket. Changing either value while the object sits in a hash set or dictionary key
        /// strands it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ AgentId.GetHashCode();
        }

        private bool mSupportsRecording;
        /// <summary>
        /// Gets whether or not the conversation supports recording.
        /// </summary>
        public bool SupportsRecording
        {
            get { return mSupportsRecording; }
            set { base.SetPropertyValue(ref mSupportsRecording, value, () => SupportsRecording); }
        }

        private bool mCanRecord;
        /// <summary>
        /// Gets whether not recording for the conversation can be started.
        /// </summary>
        public bool CanRecord
        {
            get { return mCanRecord; }
            set { base.SetPropertyValue(ref mCanRecord, value, () => CanRecord); }
        }

        private bool mIsRecording;
        /// <summary>
        /// Gets whether or not the conversation is recording.
        /// </summary>
        public bool IsRecording
        {
            get { return mIsRecording; }
            set { base.SetPropertyValue(ref mIsRecording, value, () => IsRecording); }
        }
    }
}
