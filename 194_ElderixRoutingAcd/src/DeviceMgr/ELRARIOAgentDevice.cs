namespace Elderix.Routing.Acd.DeviceMgr
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reactive.Concurrency;
    using System.Text;

    using jaltaRen.Application.Data.RealTime.Statistics;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Routing.Common;
    using jaltaRen.Server.Messaging;
    using jaltaRen.BAL.DataAnalysis;
    using global::Elderix.Routing.Common;
    using global::Elderix.Routing.Common.WorkflowExtensions;

    /// <summary>
    /// Contains statistics regarding an agent.
    /// </summary>
    public class ELRARIOAgentDevice : ELRARIODevice
    {
        #region variables
        protected object mSync = new object();
        protected string m_IPAddress = string.Empty;

        protected Dictionary<string, ELRARIOQueueDevice> mQueues;                   /// <summary> Collection of queues that this agent needs to monitor </summary>
        protected ELRARIOEmployeeDevice mEmployee;                                  /// <summary> The employee associated with this agent. One contains the stats for a real person, the other contains the stats for the person using different mediums </summary>
        protected IPFDeviceMgr mDeviceMgr;                                      /// <summary> Device manager </summary>
        #endregion variables

        #region Properties

        /// <summary> Gets a value indicating whether available. </summary>
        public bool Available { get; private set; }

        /// <summary> Gets a value indicating whether is idle. </summary>
        public bool IsIdle { get; private set; }

        /// <summary> Gets a value indicating whether is logged in. </summary>
        public bool IsLoggedIn { get; private set; }

        /// <summary> Gets the conversation count. </summary>
        public int ConversationCount { get; private set; }
        
        /// <summary> Gets or sets the preferred agent group. </summary>
        public ELRARIOAgentGrpDevice PreferredAgentGroup { get; set; }

        /// <summary> Gets the sip address. </summary>
        public string SipAddress { get { return mEmployee == null ? string.Empty : mEmployee.SipAddress; } }

        /// <summary> Gets a value indicating whether is non acd. </summary>
        public bool IsNonAcd { get; private set; }

        #endregion Properties

        #region Constructions and Destruction
        /// <summary> Initializes a new instance of the <see cref="ELRARIOAgentDevice"/> class.</summary>
        /// <remarks> Me - 1/21/2009. </remarks>
        /// <param name="deviceMgr"> The device manager.</param>
        /// <param name="node">      The node.</param>
        /// <param name="PKey">      The PKey.</param>
        /// <param name="reporting"> The reporting.</param>
        /// <param name="name">      The name.</param>
        public ELRARIOAgentDevice(IPFDeviceMgr deviceMgr, ELRARIONode node, Guid PKey, string reporting, string name) : base(node, PKey, reporting, name)
        {
            // The agent-group map and the queue map are created before the preferred group is
            // built, because building it calls back into this agent.
            mDeviceMgr = deviceMgr;
            mAgentGroups = new Dictionary<Guid, ELRARIOAgentGrpDevice>();
            mQueues = new Dictionary<string, ELRARIOQueueDevice>();
            mRequeueTimer = new ConcurrentDictionary<string, IDisposable>();

            // Each agent owns a private preferred group whose media ID is the node's PKey and
            // whose own PKey, reporting and name are the agent's.
            PreferredAgentGroup = new ELRARIOPreferredAgentGroupDevice(this.Node, this.Node.PKey , this.PKey, this.Reporting, this.Name, deviceMgr);
            // This is for a preferred agent group.           
            PreferredAgentGroup.SetAssocAgent(this, 0);                     // Place the agent device in the first agent group of highest skill level
            // Presence in the preferred group is set once here and never cleared by this class, so
            // AreAgentsPresentInGroup there depends only on IsLoggedIn.
            PreferredAgentGroup.SetPresence(this, true);                    // Set the agent as being present within the agent group

            this.Type = PFDeviceType.Agent;
            this.Available = false;
            this.IsLoggedIn = false;
            // mItems and mPresentInGroups are created after the preferred group is built, so code
            // reached from SetAssocAgent or SetPresence must not touch them.
            mItems = new Dictionary<string, AcdConversation>();
            mPresentInGroups = new HashSet<Guid>();
        }

        /// <summary>
        /// Stops and forgets the ring timer for one conversation. A null id is ignored, and an id
        /// with no timer only logs at Debug level, so calling this twice is harmless.
        /// </summary>
        public void StopRequeueTimer(string ConversationId)
        {
            if (ConversationId != null)
            {
                IDisposable resultDisposable;
                if (mRequeueTimer.TryRemove(ConversationId, out resultDisposable))
                {
                    resultDisposable.Dispose();
                }
                else
                {
                    Logger.Log(this, Level.Debug, "Could NOT remove ConversationID: [{0}] from mRequeueTimer collection", ConversationId);
                }
            }
        }

        #endregion Constructions and Destruction

        #region Agent Statistics
        /// <summary>
        /// One shared scheduler for every agent's timers, so the timer callbacks run on pool
        /// threads and not on the caller's thread.
        /// </summary>
        private static IScheduler mScheduler = DefaultScheduler.Instance;
        protected ConcurrentDictionary<string, IDisposable> mRequeueTimer;      /// <summary> Requeue timer for the incoming calls </summary>
        protected HashSet<Guid> mPresentInGroups;                               /// <summary> HashSet of keys that are in the "present in" collection from the OpenEdge client </summary>
        protected Dictionary<Guid, ELRARIOAgentGrpDevice> mAgentGroups;             /// <summary> A dictionary of agent groups that have that reference; we need to broadcast out a message to all of them if we receive a status change for the agent from the OE client </summary>
        protected Dictionary<string, AcdConversation> mItems;                   /// <summary> Conversations reserved against or ringing at this agent </summary>

        /// <summary> Method: IsPresentInGroups (Function) </summary>
        /// <remarks> 10 Jun 2008 / / Me </remarks>
        /// <param name="agentGroup">Primary Key of the agent group for the media we are routing a call for</param>
        /// <returns></returns>
        public bool IsPresentInGroup(Guid agentGroup)
        {
            // SetAvailable swaps mPresentInGroups for a new set under this lock, so every reader
            // takes the same lock.
            lock (mSync)
            {
                return mPresentInGroups.Contains(agentGroup);
            }
        }

        /// <summary>
        /// When the Agent state of the agent in the Enterprise server changes this method is called.
        /// The Router goes off and updates the agent in its list
        /// /// </summary>
        /// <param name="agentState">
        /// The agent State.
        /// </param>
        /// <remarks> Me - 5/17/2007.</remarks>
        public void SetAvailable(AgentState agentState)
        {
            // The loop below only builds log text. A group that cannot be found is logged as a
            // warning and appended as null, so it adds nothing to the text.
            var presentInGroups = new StringBuilder();
            var presentInGroupKeys = agentState.PresentInGroups == null ? new List<Guid>() : agentState.PresentInGroups.ToList();
            foreach (Guid groupKey in presentInGroupKeys)
            {
                ELRARIOAgentGrpDevice group = mDeviceMgr.GetAgentGrpByPKey(Node.Site, Node.Type, groupKey);
                if (group == null)
                {
                    Logger.Log(this, Level.Warning, "Unable to find agent group: {0} to set agent: {1} present in! Is the agent group associated to a queue for this media: {2}. Or do you have an agent group that is not associated to any queue? This isn't neccessarily a problem.", groupKey, this, Node.Name);
                }
                presentInGroups.Append(group).Append(' ');
            }

            var conversations = new StringBuilder();
            if (mEmployee != null)
            {
                foreach (AcdConversation conversation in mEmployee.GetPendingConversations())
                {
                    conversations.Append(string.Format("ConversationId: {0}, State: {1}; ", conversation.ConversationId, conversation.State));
                }
            }

            Logger.Log(this
                , Level.Info
                , "Received AgentState change from Enterprise Server: Agent: [{0}], AvailableToRouteTo: [{1}], Present in groups: [{2}], Pending Conversations: [{3}], State: [{4}]"
                , this
                , agentState.AvailableToRouteTo
                , presentInGroups
                , conversations
                , agentState.CurrentState);

            // The order below matters. Presence is replaced first so that UpdateAgentStateLists
            // reads the new group set, then the idle lists are updated. IsLoggedIn, IsIdle and
            // ConversationCount are set only after that, so the lists are rebuilt while the
            // previous values of those properties are still in place.
            bool isAvailableToRouteTo = agentState.AvailableToRouteTo;

            lock (mSync)
            {
                // A null PresentInGroups means the agent is present in no group, which removes it
                // from every group's idle list below.
                if (agentState.PresentInGroups == null)
                {
                    mPresentInGroups = new HashSet<Guid>();
                }
                else
                {
                    mPresentInGroups = new HashSet<Guid>(agentState.PresentInGroups.ToList());
                }
            }

            // IsNonAcd must be set before SetAvailable because RemoveFromIdleList reads it for its
            // log line.
            this.IsNonAcd = agentState.AvailableState == AgentAvailableState.NonACD;
            SetAvailable(isAvailableToRouteTo);
            this.IsLoggedIn = IsAgentLoggedIn(agentState);

            this.IsIdle = agentState.CurrentState == CurrentState.Idle;
            // ConversationIds is read without a null check, so the message must always carry that
            // collection.
            this.ConversationCount = agentState.ConversationIds.Count;
        }

        /// <summary> Sets the available. </summary>
        /// <remarks> Me - 1/21/2009.</remarks>
        /// <param name="available"> true to available.</param>
        private void SetAvailable(bool available)
        {
            this.Available = available;
            // Each call pushes the flag to the preferred group and to every associated group. The
            // group lists are not changed anywhere else.
            UpdateAgentStateLists(this.Available);
        }

        /// <summary> Gets a value indicating whether this instance has pending items. </summary>
        /// <value> <c>true</c> if this instance has pending items; otherwise, <c>false</c>.</value>
        public bool HasPendingItems
        {
            get
            {
                bool bResult;
                lock (mSync)
                {
                    // Any conversation that is pushed, ringing or pending counts as pending, and
                    // the group's selection logic never picks an agent with pending items.
                    bResult = mItems.Values.Any(item => item.State == AcdConversationState.PushedToAgentQueue
                                                        || item.State == AcdConversationState.Ringing
                                                        || item.State == AcdConversationState.Pending);
                }
                return bResult;
            }
        }

        /// <summary> Updates the agent state lists. </summary>
        /// <remarks> Me - 1/21/2009.</remarks>
        /// <param name="availableForRouting"> true to available for routing.</param>
        private void UpdateAgentStateLists(bool availableForRouting)
        {
            // In the preferred group the agent is always treated as present, so only the
            // availability flag decides whether it is idle there.
            if (this.PreferredAgentGroup != null)
            {
                this.PreferredAgentGroup.SetState(this, availableForRouting);
            }

            var agentGroups = GetAgentGroupsSafe();
            foreach (ELRARIOAgentGrpDevice grp in agentGroups)
            {
                bool bPresent = IsPresentInGroup(grp.PKey);
                // An agent goes on a group's idle list only if it is both available and present
                // there, e.g. available=true and not present gives SetState(false).
                grp.SetState(this, availableForRouting && bPresent);
                // Presence is updated after the idle state, so a group's presence set may lag
                // behind its idle list for a moment.
                grp.SetPresence(this, bPresent);
            }
        }

        /// <summary> Method: Reserve Item Against Agent (Function) </summary>
        /// <remarks> 16 Jun 2008 </remarks>
        /// <param name="item">The item.</param>
        public void ReserveItemAgainstAgent(DateTimeOffset time, AcdConversation item, bool pushedToAgent)
        {
            // The first reservation for a conversation id wins. A later call with the same id
            // keeps the stored object and still reserves the object that was passed in.
            lock (mSync)
            {
                if (!mItems.ContainsKey(item.ConversationId))
                {
                    mItems.Add(item.ConversationId, item);
                }
            }

            // The state change on the conversation happens outside the agent lock. The flag is
            // inverted, so pushedToAgent=true is passed on as false.
            item.ReserveToBePushedToAgent(this, time, !pushedToAgent);
        }

        public void BeginRingingItem(AcdConversation item, TimeSpan requeueTime, DateTimeOffset time)
        {
            lock (mSync)
            {
                // The indexer overwrites any entry with the same id, unlike AssociateConversation,
                // which throws on a duplicate.
                mItems[item.ConversationId] = item;
            }
        }

        public void SetRinging(AcdConversation conversation, DateTimeOffset time)
        {
            lock (mSync)
            {
                mItems[conversation.ConversationId] = conversation;
            }

            conversation.SetRinging(time);
            // The agent is taken off every idle list while its call rings, but Available is left
            // unchanged. RemoveCall restores the lists from Available.
            UpdateAgentStateLists(false);

            // Any timer already registered for this id is stopped first, so the new schedule
            // replaces it and its handle is kept for disposal.
            StopRequeueTimer(conversation.ConversationId);
            this.mRequeueTimer.TryAdd(conversation.ConversationId, mScheduler.Schedule(conversation.RequeueTime, () =>
                                {
                                    Logger.Log(Level.Info, "The conversation [{0}] has been ringing for more than [{1}] against agent: [{2}]. Requeueing it ..", conversation, conversation.RequeueTime, this);
                                    // The callback removes its own timer entry before publishing,
                                    // so a later RemoveCall for this id only logs at Debug level.
                                    StopRequeueTimer(conversation.ConversationId);
                                    // The requeue goes through the bus as a decline by timeout,
                                    // with an empty QueueId and this agent's PKey. Whatever
                                    // handles that message does the actual requeue.
                                    mDeviceMgr.ServiceBus.Publish(new AgentDeclineRequest(conversation.ConversationId, DateTimeOffset.Now) { AgentID = this.PKey, QueueId = Guid.Empty, Reason = AgentDeclinedReason.Timeout, NodeType = Node.Type });
                                }));
        }

        /// <summary> Method: Requeue Item (Procedure) </summary>
        /// <remarks> 16 Jun 2008 </remarks>
        /// <param name="item">Representation of the call that will be removed from this agent</param>
        public void RequeueItem(AcdConversation item, DateTimeOffset time, bool setUnavailable)
        {
            if (setUnavailable)
            {
                Logger.Log(this, Level.Info, "Internal state change: Agent: [{0}] AvailableToRouteTo: [{1}].", this, false);
                // This unavailable flag is only internal. The next AgentState message from the
                // server replaces it.
                SetAvailable(false);
            }

            // RemoveCall puts the agent back on the idle lists according to Available, which was
            // set to false above when setUnavailable is true.
            RemoveCall(item);
        }

        public AcdConversation GetConversation(string callID)
        {
            lock (mSync)
            {
                return mItems.ContainsKey(callID) ? mItems[callID] : null;
            }
        }

        public IList<AcdConversation> GetConversationsSafe()
        {
            lock (mSync)
            {
                return mItems.Values.ToList();
            }
        }

        public IList<AcdConversation> GetReservedOfferedConversations()
        {
            lock (mSync)
            {
                return mItems.Values.Where(conversation => conversation.State == AcdConversationState.PushedToAgentQueue).ToList();
            }
        }

        public Dictionary<string, AcdConversation> GetConversationDictionarySafe()
        {
            lock (mSync)
            {
                // Returns a copy, so callers can iterate or change it without holding the lock.
                return mItems.ToDictionary(a => a.Key, a => a.Value);
            }
        }

        public IList<Guid> GetPresentInGroupsSafe()
        {
            lock (mSync)
            {
                return mPresentInGroups.ToList();
            }
        }

        /// <summary> Method: Remove Item (Function) </summary>
        /// <remarks> 16 Jun 2008 </remarks>
        /// <param name="item">The call that is to be removed from this agent</param>
        public void RemoveCall(AcdConversation item)
        {
            lock (mSync)
            {
                mItems.Remove(item.ConversationId);
            }

            // Idle lists are restored before the timer is disposed, so a timer that fires in
            // between can still publish a decline for a call that was already removed.
            UpdateAgentStateLists(this.Available);
            StopRequeueTimer(item.ConversationId);
        }

        public void RemoveConversations()
        {
            lock (mSync)
            {
                // Clears conversations only. Idle lists and running ring timers are left as they
                // are.
                mItems.Clear();
            }
        }

        /// <summary>
        /// Retrieves the agent group that matches the Primary Key passed in.
        /// </summary>
        /// <param name="key">
        /// Primary key of the agent group
        /// </param>
        /// <returns>
        /// ELRARIOAgentGrpDevice that has the corresponding primary key that was passed in
        /// </returns>
        /// <remarks>
        /// Method: Get Agent Group (Function) 
        /// 
        /// 2008-03-13 / Created  
        /// 
        /// </remarks>
        /// <exception cref="KeyNotFoundException">KeyNotFoundException</exception>
        public ELRARIOAgentGrpDevice GetAgentGroup(Guid key)
        {
            lock (mSync)
            {
                return mAgentGroups[key]; // Throws a KeyNotFoundException if not found
            }
        }

        public IList<ELRARIOAgentGrpDevice> GetAgentGroupsSafe()
        {
            lock (mSync)
            {
                return mAgentGroups.Values.ToList();
            }
        }

        public void AssociateConversation(string conversationId, AcdConversation conversation)
        {
            lock (mSync)
            {
                // Dictionary.Add throws ArgumentException if the id is already present.
                mItems.Add(conversationId, conversation);
            }
        }

        public int GetConversationCount()
        {
            lock (mSync)
            {
                // Enumerable.Count() is used here, and for a Dictionary it returns the same value
                // as Count.
                return mItems.Count();
            }
        }

        public AcdConversation GetFirstConversation()
        {
            lock (mSync)
            {
                // Dictionary order is not guaranteed, so the first conversation may be any of
                // them.
                return mItems.Values.FirstOrDefault();
            }
        }
        #endregion Agent Statistics

        #region Associations
        // Associates employee object with this agent stat object
        /// <summary> Sets the assoc employee. </summary>
        /// <remarks> Me - 1/21/2009.</remarks>
        /// <param name="employee"> The employee.</param>
        public void SetAssocEmployee(ELRARIOEmployeeDevice employee)
        {
            // This field is read by SipAddress and SetAvailable without taking the lock.
            mEmployee = employee;
        }

        /// <summary> Removes the assoc employee. </summary>
        /// <remarks> Me - 1/21/2009.</remarks>
        public void RemoveAssocEmployee()
        {
            mEmployee = null;
        }

        /// <summary> Gets the assoc employee. </summary>
        /// <remarks> Me - 1/21/2009.</remarks>
        /// <returns> The assoc employee.</returns>
        public ELRARIOEmployeeDevice GetAssocEmployee()
        {
            return mEmployee;
        }

        // Associates an agent group with this agent device object
        /// <summary> Sets the assoc agent grp. </summary>
        /// <remarks> Me - 1/21/2009.</remarks>
        /// <param name="agentGrp"> The agent GRP.</param>
        public void SetAssocAgentGrp(ELRARIOAgentGrpDevice agentGrp)
        {
            lock (mSync)
            {
                // Duplicate groups are ignored, so calling this again for the same PKey keeps the
                // first instance.
                if (!mAgentGroups.ContainsKey(agentGrp.PKey))
                {
                    mAgentGroups.Add(agentGrp.PKey, agentGrp);
                }
            }
        }

        /// <summary> Removes the assoc agent grp. </summary>
        /// <remarks> Me - 1/21/2009.</remarks>
        /// <param name="agentGrp"> The agent GRP.</param>
        public void RemoveAssocAgentGrp(ELRARIOAgentGrpDevice agentGrp)
        {
            lock (mSync)
            {
                mAgentGroups.Remove(agentGrp.PKey);
            }
        }

        /// <summary> Removes the assoc agent grps. </summary>
        /// <remarks> Me - 1/21/2009.</remarks>
        public void RemoveAssocAgentGrps()
        {
            lock (mSync)
            {
                mAgentGroups.Clear();
            }
        }

        /// <summary> Query if this object is assoc queue. </summary>
        /// <remarks> Me - 1/21/2009.</remarks>
        /// <param name="reporting"> The reporting.</param>
        /// <returns> true if assoc queue, false if not.</returns>
        public bool IsAssocQueue(string reporting)
        {
            lock (mSync)
            {
                return mQueues.ContainsKey(reporting);
            }
        }

        /// <summary> Sets the assoc queue. </summary>
        /// <remarks> Me - 1/21/2009.</remarks>
        /// <param name="queue"> The queue.</param>
        public void SetAssocQueue(ELRARIOQueueDevice queue)
        {
            lock (mSync)
            {
                if (!mQueues.ContainsKey(queue.Reporting))
                {
                    mQueues.Add(queue.Reporting, queue);
                }
            }
        }

        /// <summary> Removes the assoc queue. </summary>
        /// <remarks> Me - 1/21/2009.</remarks>
        /// <param name="queue"> The queue.</param>
        public void RemoveAssocQueue(ELRARIOQueueDevice queue)
        {
            lock (mSync)
            {
                mQueues.Remove(queue.Reporting);
            }
        }

        /// <summary> Removes the assoc queues. </summary>
        /// <remarks> Me - 1/21/2009.</remarks>
        public void RemoveAssocQueues()
        {
            lock (mSync)
            {
                mQueues.Clear();
            }
        }

        /// <summary> Removes the assocs. </summary>
        /// <remarks> Me - 1/21/2009.</remarks>
        public override void RemoveAssocs()
        {
            RemoveAssocEmployee();
            // Removing the groups here does not take the agent off their idle lists.
            // AdjustIdleList on each group does that once the group has dropped the agent as a
            // member.
            RemoveAssocAgentGrps();
            RemoveAssocQueues();
        }
        #endregion Associations

        #region Overrides

        /// <summary> Returns the agent as a string. </summary>
        /// <remarks> Me - 1/21/2009.</remarks>
        /// <returns> The string representation of this object.</returns>
        protected override string GetTypeAsString()
        {
            return "Agent";
        }

        /// <summary> Executes the 'max error' action. </summary>
        /// <remarks> Me - 1/21/2009.</remarks>
        protected override void OnMaxError()
        {
        }
        #endregion Overrides

        //This method determines whether an agent is logged in or out.
        ////Up until this point, it is up to the configuration of the Enterprise Server as to whether
        ////agents are considered "On the Phone" or "Handling an Email" when they are only logged in and
        ////not available for routing yet.
        ////This method essentially bypasses any problems that we had with the configuration of the Enterprise
        ////Server
        private bool IsAgentLoggedIn(AgentState agentState)
        {
            // Every state other than LoggedOut counts as logged in, whatever the server reports
            // for availability.
            return agentState.CurrentState != CurrentState.LoggedOut;
        }
    }
}
