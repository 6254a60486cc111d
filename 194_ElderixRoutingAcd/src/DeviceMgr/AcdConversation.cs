/*
 * Holds the routing state of one queued conversation: its identifiers and times, its workflow
 * state, the agent it is reserved for, and the ordered agent groups it has been offered to.
 * SetAnsweringAgentGroup appends groups under keys 0, 1, 2… and recomputes the total overflow
 * time. GetCurrentAnsweringAgentGroup and GetCurrentQueueAgentGrpMember read the latest group by
 * key. GetAgentToRouteCallTo walks those groups to choose an agent and records which group
 * answered. ReserveToBePushedToAgent, SetBeginRinging and SetRinging each log the transition
 * before moving State. Dispose releases the registered disposables and the DTMF observer under
 * mSync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using jaltaRen.Framework.Common;
using jaltaRen.MCC.Server.Common;
using Log = jaltaRen.Framework.Common.Logging;
using Elderix.PlatformGateway;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Common.WorkflowExtensions;
using jaltaRen.Routing.Common;
using jaltaRen.Server.Messaging;
using Elderix.Routing.Common;

namespace Elderix.Routing.Acd.DeviceMgr
{
    [Serializable]
    public class AcdConversation : IAcdConversation, IDisposable
    {
        /// <summary>
        /// Guards mDisposables, so RegisterDisposable and Dispose never touch the list at the same
        /// time.
        /// </summary>
        protected object mSync = new object ();

        /// <summary>
        /// Starts with one free slot and is handed out through ConversationLock; acquiring and
        /// releasing it is left to callers, and each Wait needs exactly one Release.
        /// </summary>
        private readonly SemaphoreSlim mConversationMutex = new SemaphoreSlim (1);

        protected bool mContinuingCase = false;

        /// <summary>
        /// Filled by RegisterDisposable and emptied by Dispose, which disposes each entry in
        /// insertion order.
        /// </summary>
        protected List<IDisposable> mDisposables = new List<IDisposable>();

        /// <summary>
        /// Sets starting values: empty Guids for the agents, MinValue for TimePicked, Priority -1,
        /// and an empty offering list that SetAnsweringAgentGroup fills.
        /// </summary>
        public AcdConversation ()
        {
            NumberOfTimesQueued = 0;
            AgentId = Guid.Empty;
            OriginatingAgentId = Guid.Empty;
            TimePicked = DateTimeOffset.MinValue;
            OfferingAgentGroups = new SortedList<int, ELRARIOQueueAgentGrpMember> ();
            Priority = -1;
            SubroutinesRunningByMediaWorkflow = new Tuple<Guid, List<Guid>> (Guid.Empty, new List<Guid> ());
        }

        /// <summary>
        /// Chains to the default constructor first, so the defaults exist before the arguments
        /// overwrite them; TimeQueued starts equal to the creation time.
        /// </summary>
        public AcdConversation (Guid workflowID, string caseID, string callID, Guid queueId, AcdConversationState eState, DateTimeOffset dtTimeCreated, DateTimeOffset dtTimeOfLastStateChange, IMediaRecord mediaRecord) : this ()
        {
            this.WorkflowId = workflowID;
            this.ConversationId = callID;
            this.CaseID = caseID;
            this.QueueId = queueId;
            this.State = eState;
            this.TimeCreated = dtTimeCreated;
            this.TimeQueued = dtTimeCreated;
            this.TimeOfLastStateChange = dtTimeOfLastStateChange;
            this.MediaRecord = mediaRecord;
            SubroutinesRunningByMediaWorkflow = new Tuple<Guid, List<Guid>> (Guid.Empty, new List<Guid> ());
        }

        public SemaphoreSlim ConversationLock { get { return mConversationMutex; } }

        public IVoiceActions VoiceActions { get; set; }

        // ID of the media workflow associated with this conversation
        public Guid WorkflowId { get; set; }

        public string CurrentActivityId { get; set; }

        public string ConversationId { get; set; }

        public DateTimeOffset TimeCreated { get; set; }

        public DateTimeOffset TimeQueued { get; protected internal set; }

        public DateTimeOffset TimePicked { get; protected set; }

        public Guid QueueId { get; set; }

        public string CaseID { get; set; }

        private AcdConversationState mState;

        public AcdConversationState State
        {
            get { return mState; }
            // PreviousState only changes when the state really changes, so setting Ringing twice
            // keeps whatever preceded the first Ringing. TimeOfLastStateChange is not touched
            // here; the transition methods set it themselves.
            set
            {
                if (mState != value)
                {
                    PreviousState = mState;
                    mState = value;
                    
                }
            }
        }

        public AcdConversationState PreviousState { get; set; }

        public DateTimeOffset TimeOfLastStateChange { get; set; }

        public int NumberOfTimesQueued { get; set; }

        public Guid AgentId { get; set; }

        public Guid OriginatingAgentId { get; set; }

        public Guid PreferredAgentId { get; set; }

        public bool Picked { get; set; }

        public bool PushItemToAgent { get; set; }

        public TimeSpan RequeueTime { get; set; }

        public AgentDeclinedReason DeclineReason { get; set; }

        public TimeSpan OverflowTime { get; set; }

        public IMediaRecord MediaRecord { get; set; }

        public bool OverflowItemWhenAgentsAreLoggedOut { get; set; }

        public bool DoNotOverflow { get; set; }

        public int OfferToAgentCount { get; set; }

        public String To { get; set; }

        public String From { get; set; }

        public String FromName { get; set; }

        public IAudioVideoCallSession VoiceConversationSession { get; set; }

        /// <summary>
        /// True whenever a call session is attached, regardless of that session's own state.
        /// </summary>
        public bool IsOffboardVoiceConversation { get { return VoiceConversationSession != null; } }

        //Priority of the queue from where the conversation was dequeued.
        public int Priority { get; set; }

        public Guid AgentWorkflowId { get; set; }

        // This is used to track the dtmf tone to the call transfer target agent id
        public IDisposable DTMFToneOberver { get; set; }

        public TimeSpan ReseizeTimer { get; set; }

        // To avoid regression, we're using a boolean flag instead of taking validation
        // on the other properties of the conversation.
        // This informs the AgentRouter.RouteCall about whether the conversation
        // has been offered or not.
        public bool AttemptedOfferToAgent { get; set; }

        // Identifies that this conversation's media workflow has a running subroutine.
        public bool MediaWorkflowRunning { get; set; }

        // Track all the subroutines that have commiences for this conversation
        public Tuple<Guid, List<Guid>> SubroutinesRunningByMediaWorkflow { get; set; }


        /*
         * The AgentAcceptedWorkItemCorrelationId will enable us to track the correlation
         * between this converation and the responses from the OffboardCallAgent, during
         * the call transfer between two customer service agents (CSAs)
         */
        public Guid AgentAcceptedWorkItemCorrelationId { get; set; }

        public Guid AgentPickedWorkItemCorrelationId { get; set; }

        /*
         * The DialOutOfQueue feature is tricky, because this conversation is dequeued and given
         * to a call transfer CSA. Once CSA accepts the call transfer the conversation that will
         * be picked will be another queued conversation(PickNextConversation).
         * These two conversations will start their journey on their own, and when the Call transfer
         * CSA hangs up, closes, or abandons the call, the conversation that was picked will be
         * processed. If that conversation does not abort, then it will get offered to the agent
         * which will be then responded by the Call transfer CSA's Routing/Client.
         * In order to prevent this scenario, we cannot abort the media workflow, rather change
         * the ApplicationID
         * */
        public string AbortedMediaWorkflowApplicationIDDueToDialOutOfQueue { get; set; }

        public HoldPositionInQueueState HPiQState { get; set; }

        /// <summary>
        /// Set to 1 when the item is picked, otherwise to the 1-based position of the group that
        /// produced the agent in GetAgentToRouteCallTo.
        /// </summary>
        public int AnsBy { get; private set; }

        public ELRARIOAgentGrpDevice AnsweringAgentGroup { get; private set;}

        /// <summary>
        /// With no answering group, this returns the default pair (0, null). A picked item also
        /// ends up here, because ReserveToBePushedToAgent clears the group.
        /// </summary>
        public KeyValuePair<int, string> AnsweringAgentGroupKeyValue 
        {
            get 
            {
                if ( this.AnsweringAgentGroup == null )
                    return new KeyValuePair<int, string> ();

                return new KeyValuePair<int, string> (AnsweringAgentGroup.Node.Id, AnsweringAgentGroup.Reporting); 
            }
        }

        /// <summary>
        /// The getters below index this list by key, so the keys must run 0 to Count-1, as
        /// SetAnsweringAgentGroup assigns them. A list with other keys, set through this property,
        /// makes them throw.
        /// </summary>
        public SortedList<int, ELRARIOQueueAgentGrpMember> OfferingAgentGroups { get; set; }

        /// <summary>
        /// Builds a new list on every read, in key order; it is empty rather than null when no
        /// groups are set.
        /// </summary>
        public List<KeyValuePair<int, string>> OfferingAgentGroupsKeyValueList 
        {
            get 
            { 
                var list = new List<KeyValuePair<int, string>>();

                if ( this.OfferingAgentGroups != null )
                    list.AddRange(
                        OfferingAgentGroups.Values.Select(agentGroupMember => agentGroupMember.AgentGrp.GetGroupKeyValue()));

                return list;
            }
        }

        public bool IsPendingWorkflowAction { get; set; }

        /// <summary>
        /// The SortedList indexer takes a key, not a position. Key Count-1 is the most recently
        /// added group, for example key 2 when three groups exist. Returns null when nothing has
        /// been offered.
        /// </summary>
        public ELRARIOAgentGrpDevice GetCurrentAnsweringAgentGroup ()
        {
            ELRARIOAgentGrpDevice aGrp = null;

            if ( OfferingAgentGroups.Count > 0 )
                aGrp = OfferingAgentGroups [OfferingAgentGroups.Count - 1].AgentGrp;

            return aGrp;
        }

        public ELRARIOQueueAgentGrpMember GetCurrentQueueAgentGrpMember ()
        {
            ELRARIOQueueAgentGrpMember queueAgtGrpMember = null;

            if ( OfferingAgentGroups.Count > 0 )
                queueAgtGrpMember = OfferingAgentGroups [OfferingAgentGroups.Count - 1];

            return queueAgtGrpMember;
        }

        public void SetAnsweringAgentGroup ( ELRARIOAgentGrpDevice agentGroup, TimeSpan overflowTime, bool onlyOfferToAgentsAnsweringForThisQueue = true)
        {
            // The check uses greater-than, so the list can reach one entry more than the setting.
            // With a maximum of 3, adds are accepted at counts 0 to 3, leaving four groups.
            if ( OfferingAgentGroups.Count > AcdRouterSettings.Default.MaximumOfferingAgentGroupsForAConversation )
            {
                Log.Logger.Log (
                    this, 
                    Log.Level.WARN, 
                    "The conversation: {0} has hit the maximum offering agent groups: {1}. Ignoring offer to agent group request for: {2}",
                    this,
                    AcdRouterSettings.Default.MaximumOfferingAgentGroupsForAConversation,
                    agentGroup);

                return;
            }

            var currentAnsweringAgentGrp = GetCurrentAnsweringAgentGroup ();

            // Only a repeat of the latest group is ignored. A group offered earlier but not last
            // can be appended again as a new entry.
            if ( currentAnsweringAgentGrp == null || 
                 currentAnsweringAgentGrp.PKey != agentGroup.PKey )
            {
                // The key is the current count, which keeps keys contiguous; the member's position
                // is key+1, so the first group answers at position 1.
                var key = OfferingAgentGroups.Count;
                OfferingAgentGroups.Add (
                    key, 
                    new ELRARIOQueueAgentGrpMember (
                        agentGroup, 
                        key + 1, 
                        (int)overflowTime.TotalSeconds, 
                        PushItemToAgent, 
                        onlyOfferToAgentsAnsweringForThisQueue));

                // The total is summed again over every member whose time is not skipped. For
                // example, 30s and 45s give 75s. Each time was truncated to whole seconds when
                // stored, so 30.9s counts as 30.
                var totalOverFlowTimeInSeconds = 0;

                foreach ( var groupMember in OfferingAgentGroups.Values )
                    if (!groupMember.OverflowTimeSkipped)
                        totalOverFlowTimeInSeconds += groupMember.OverflowTime;
                
                OverflowTime = new TimeSpan (0, 0, totalOverFlowTimeInSeconds);
            }
        }

        /// <summary>
        /// All returns true on an empty collection, so a conversation never offered to any group
        /// reports that all agents are logged out.
        /// </summary>
        public bool AllAnsweringAgentsAreLoggedOut ()
        {
            return OfferingAgentGroups.Values.All (agentGroupMember => !agentGroupMember.AgentGrp.AreAgentsPresentInGroup);
        }

        /// <summary>
        /// Logs before assigning so the message shows both the old and the new state.
        /// </summary>
        public void ReserveToBePushedToAgent ( ELRARIOAgentDevice agent, DateTimeOffset time, bool picked)
        {
            Log.Logger.Log (
                this, 
                Log.Level.INFO, 
                "Call {0}: {1} -> {2} Agent [{3}]", 
                ConversationId, 
                State,
                AcdConversationState.ReservedForAgent,
                agent);

            State = AcdConversationState.ReservedForAgent;

            TimeOfLastStateChange = time;
            AgentId = agent.PKey;

            Picked = picked;
            // A picked item is credited to position 1 with no answering group, replacing any
            // values left by an earlier routing.
            if ( Picked )
            {
                AnsBy = 1;
                AnsweringAgentGroup = null;
            }
        }

        /// <summary>
        /// Records the requeue time together with the agent and the time of the change.
        /// </summary>
        public void SetBeginRinging ( ELRARIOAgentDevice agent, TimeSpan requeueTime, DateTimeOffset time)
        {
            Log.Logger.Log (
                this, 
                Log.Level.INFO, 
                "Call {0}: {1} -> {2} Agent [{3}]", 
                ConversationId, 
                State,
                AcdConversationState.BeginRinging,
                agent);

            State = AcdConversationState.BeginRinging;
            RequeueTime = requeueTime;
            TimeOfLastStateChange = time;
            AgentId = agent.PKey;
        }

        public void SetRinging (DateTimeOffset time)
        {
            Log.Logger.Log (
                this, 
                Log.Level.INFO, 
                "Call {0}: {1} -> {2}", 
                ConversationId, 
                State,
                AcdConversationState.Ringing);

            State = Common.WorkflowExtensions.AcdConversationState.Ringing;
            TimeOfLastStateChange = time;
            // Reaching Ringing resets the queue counter to zero.
            NumberOfTimesQueued = 0;
        }

        public override string ToString ()
        {
            return string.Format (
                       "[Conversation Id: {0}, Case Id: {1}, State: {2}, Queue Id: {3}, Workflow Id: {4}]",
                       ConversationId,
                       CaseID,
                       State,
                       QueueId,
                       WorkflowId);
        }

        /// <summary>
        /// An exception from one registered disposable stops ForEach, so later entries and the DTMF
        /// observer are not disposed. Clearing the list keeps a second call from disposing those
        /// entries twice.
        /// </summary>
        public void Dispose()
        {
            lock (mSync)
            {
                mDisposables.ForEach(a => a.Dispose());
                mDisposables.Clear();
                
                if (DTMFToneOberver != null)
                {
                    DTMFToneOberver.Dispose();
                }
            }
        }

		/// <summary>
		/// Extended form of ToString that adds counters, times and the routing flags, for
		/// diagnostic logging.
		/// </summary>
		public string ToStringLong ()
		{
			return string.Format (
					   "ConversationId [{0}] Case Id [{1}] State [{2}] Queue Id [{3}] Workflow Id: [{4}] " +
					   "OfferToAgentCount [{5}], TimeCreated [{6}], TimeQueued [{7}], TimePicked [{8}] " +
					   "TimeOfLastStateChange [{9}], NumberOfTimesQueued [{10}], AgentId [{11}], " +
					   "PushItemToAgent [{12}], RequeueTime [{13}], OverflowItemWhenAgentsAreLoggedOut [{14}], DoNotOverflow [{15}]",
					   ConversationId,
					   CaseID,
					   State,
					   QueueId,
					   WorkflowId,
					   OfferToAgentCount,
					   TimeCreated,
					   TimeQueued,
					   TimePicked,
					   TimeOfLastStateChange,
					   NumberOfTimesQueued,
					   AgentId,
					   PushItemToAgent,
					   RequeueTime,
					   OverflowItemWhenAgentsAreLoggedOut,
					   DoNotOverflow);
		}

        /// <summary>
        /// Only members flagged for pushing are tried, in key order, so earlier-offered groups get
        /// the first chance. The first group that returns an agent sets AnsBy and
        /// AnsweringAgentGroup. When no group yields an agent, null is returned and both keep their
        /// previous values.
        /// </summary>
        public ELRARIOAgentDevice GetAgentToRouteCallTo ()
        {
            var callQueueAgentGroupMembers = OfferingAgentGroups.Values.Where (agm => agm.PushItemToAgent);

            foreach ( var agentGroupMember in callQueueAgentGroupMembers )
            {
                var candidateAgent = agentGroupMember.AgentGrp.GetLongestAvailableAndMostlySkilledAgent (this);

                if ( candidateAgent != null )
                {
                    AnsBy = agentGroupMember.AnswerByPosition;
                    AnsweringAgentGroup = agentGroupMember.AgentGrp;

                    return candidateAgent;
                }
            }

            return null;
        }

        /// <summary>
        /// Null items are ignored; others are added under mSync and disposed later by Dispose.
        /// </summary>
        public void RegisterDisposable(IDisposable item) {
            if ( item != null )
                lock (mSync)
                    mDisposables.Add (item);
        }
    }
}
