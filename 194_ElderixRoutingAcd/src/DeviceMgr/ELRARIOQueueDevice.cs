/*
 * Models a queue device: its waiting conversations in the order they were added, a tracked
 * longest-waiting conversation, and its links to agents, to agent groups ordered by answer-by
 * position, and to queue groups. Most call and association members take a private lock so several
 * threads can use one queue, and the collection getters return copies taken under that lock.
 * ELRARIONode creates queues, refreshes their names and flags, and calls Load so that the priority
 * is read from the entity cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;

namespace Elderix.Routing.Acd.DeviceMgr
{
    #region Queue Device Class
    public class ELRARIOQueueDevice : ELRARIODevice
    {
        protected IObservableEntityCache mEntityCache;
        protected IPFDeviceMgr DeviceMgr;

        protected Hashtable m_agents;
        /// <summary>
        /// Sorted by answer-by position, so groups enumerate from the lowest position up, with at
        /// most one group per position.
        /// </summary>
        protected SortedList<int, ELRARIOQueueAgentGrpMember> m_agentGrps;     // key = answer by position
        protected Hashtable m_queueGrps;
        protected int m_requeueTime;        // Apparently Not used

        /// <summary>
        /// Holds the conversations themselves, in the order they were added, not sorted by queue
        /// time.
        /// </summary>
        protected LinkedList<AcdConversation> m_callIds;
        /// <summary>
        /// Maintained by AddCall, RemoveCall and ResetCalls; null when no call is waiting.
        /// </summary>
        protected AcdConversation m_longestWaitingCall;

        /// <summary>
        /// Guards the call list and the three association collections.
        /// </summary>
        protected object mSync = new object();

        public ELRARIOQueueDevice(IObservableEntityCache entityCache, IPFDeviceMgr deviceMgr, ELRARIONode node, Guid pKey, string reporting, string name)
            : base(node, pKey, reporting, name)
        {
            m_agents = new Hashtable();
            m_agentGrps = new SortedList<int, ELRARIOQueueAgentGrpMember>();
            m_queueGrps = new Hashtable();
            m_callIds = new LinkedList<AcdConversation>();

            // String settings start empty rather than null.
            EmailAddressForReplies = string.Empty;
            EmailAddress = string.Empty;
            ExternalInterflowPoint = string.Empty;

            mEntityCache = entityCache;
            DeviceMgr = deviceMgr;

            // Type Queue makes ELRARIONode file this device in its queue table and send its
            // removal through RemoveQueue.
            Type = PFDeviceType.Queue;
        }

        #region Props

        /// <summary>
        /// Filled from the configured queue's Dialable value by ELRARIONode.
        /// </summary>
        public string Diablable { get; set; }
        /// <summary>
        /// Of these protected-set values, only Priority is assigned in this class, by
        /// LoadAttributes.
        /// </summary>
        public Int32 Priority { get; protected set; }
        public Int32 InterflowTime { get; protected set; }      // Overflow time to interflow point
        public Guid InterflowQueuePKey { get; protected set; }  // PKey of queue to which to push overflowed calls
        public Int32 HoldRecallTime { get; protected set; }     // Minutes to wait on hold before routing to preferred agent
        public Boolean IsInterflowExternal { get; protected set; }
        public String ExternalInterflowPoint { get; protected set; }
        public String EmailAddress { get; protected set; }
        public String EmailAddressForReplies { get; protected set; }        // "Send reply to" email addr
        public Int32 PreferredAgentNotAvailableRequeueTime { get; set; }    // Time after which IQR will check the agent's state again and offer the call to the prefd'd agent

        #endregion Props

        public int NumberOfAgentGrps
        {
            get
            {
                return m_agentGrps.Count;
            }
        }

        public int NumberOfAgents
        {
            get
            {
                lock (mSync)
                {
                    return m_agents.Count;
                }
            }
        }
        /// <summary>
        /// A snapshot list; calls added or removed afterwards are not reflected in it.
        /// </summary>
        public List<AcdConversation> Conversations
        {
            get
            {
                lock (mSync)
                {
                    return m_callIds.ToList();
                }
            }
        }
        /// <summary>
        /// The list is copied, but the member objects are shared, so changing their properties
        /// changes the queue's own members.
        /// </summary>
        public SortedList<int, ELRARIOQueueAgentGrpMember> AgentGroups
        {
            get
            {
                lock (mSync)
                {
                    return new SortedList<int, ELRARIOQueueAgentGrpMember>(m_agentGrps);
                }
            }
        }

        #region Call Management
        /// <summary>
        /// The first conversation added becomes the longest waiting; later ones replace it only if
        /// queued before its queue time.
        /// </summary>
        public virtual void AddCall(AcdConversation call)
        {
            lock (mSync)
            {
                m_callIds.AddLast(call);

                if (1 == m_callIds.Count)
                {
                    m_longestWaitingCall = call;
                }
                else
                {
                    // For example, if the current longest call was queued 3 seconds after the new
                    // one, the new call takes its place; the list order is not changed.
                    if (call.TimeQueued < m_longestWaitingCall.TimeQueued)
                    {
                        m_longestWaitingCall = call;
                    }
                }
            }
        }
        public virtual void RemoveCall(AcdConversation call)
        {
            lock (mSync)
            {
                if (m_callIds.Contains(call))
                {
                    m_callIds.Remove(call);
                    // The replacement is the first call still in the list, the earliest added, not
                    // a search for the earliest TimeQueued. A call that is not present leaves both
                    // the list and the longest call unchanged.
                    m_longestWaitingCall = m_callIds.Count > 0 ? m_callIds.First() : null;
                }
            }
        }
        public AcdConversation GetCall(string callID)
        {
            lock (mSync)
            {
                // Linear search by ConversationId, returning the first match or null.
                return m_callIds.FirstOrDefault(device => device.ConversationId.Equals(callID));
            }
        }
        public void ResetCalls()
        {
            lock (mSync)
            {
                m_callIds.Clear();
                m_longestWaitingCall = null;
            }
        }
        public bool ContainsCall(AcdConversation call)
        {
            lock (mSync)
            {
                return m_callIds.Contains(call);
            }
        }
        public bool ContainsCallByKey(string key)
        {
            lock (mSync)
            {
                return m_callIds.Any(device => device.ConversationId.Equals(key));
            }
        }
        public int NumberOfWaitingCalls
        {
            get
            {
                lock (mSync)
                {
                    return m_callIds.Count;
                }
            }
        }
        /// <summary>
        /// Read and written without the lock, and a value that is set is not checked against the
        /// waiting list.
        /// </summary>
        public AcdConversation LongestWaitingCall
        {
            get
            {
                return m_longestWaitingCall;
            }
            set
            {
                m_longestWaitingCall = value;
            }
        }

        #endregion Call Management

        #region Associations Management

        public virtual void SetAssocAgent(ELRARIOAgentDevice agent)
        {
            lock (mSync)
            {
                string sKey = agent.GetKey();
                // An agent already linked under the same key is ignored.
                if (!m_agents.ContainsKey(sKey))
                {
                    m_agents.Add(sKey, agent);
                }
            }
        }
        public virtual void RemoveAssocAgents()
        {
            lock (mSync)
            {
                m_agents.Clear();
            }
        }
        public void SetAssocAgentGrp(ELRARIOAgentGrpDevice agentGrp, int answerByPos, int overflowTime)
        {
            lock (mSync)
            {
                // The first group at a position wins: linking B at position 1 after A at position
                // 1 keeps only A. The new member gets PushItemToAgent false and, by the default
                // argument, the per-queue offer restriction true.
                if (!m_agentGrps.ContainsKey(answerByPos))
                {
                    ELRARIOQueueAgentGrpMember newObj = new ELRARIOQueueAgentGrpMember(agentGrp, answerByPos, overflowTime, false);

                    m_agentGrps.Add(answerByPos, newObj);
                }
            }
        }
        public virtual void RemoveAssocAgentGrps()
        {
            lock (mSync)
            {
                m_agentGrps.Clear();
            }
        }
        public virtual void RemoveAssocQueueGrps()
        {
            lock (mSync)
            {
                m_queueGrps.Clear();
            }
        }
        /// <summary>
        /// Each clear takes the lock separately, so another thread can see some links cleared and
        /// others still present in between.
        /// </summary>
        public override void RemoveAssocs()
        {
            RemoveAssocAgents();
            RemoveAssocAgentGrps();
            RemoveAssocQueueGrps();
        }
        public NodeTypes GetAssociatedNodeType()
        {
            // Returns the default value 0 when the queue has no node.
            NodeTypes type = 0;

            if (Node != null)
            {
                type = Node.Type;
            }

            return type;
        }
        public bool IsOffboardVoice()
        {
            return GetAssociatedNodeType() == NodeTypes.VoiceOffboard;
        }
        /// <summary>
        /// True when any linked group contains the agent; agents linked directly through
        /// SetAssocAgent are not consulted.
        /// </summary>
        public bool IsAgentPresentInQueue(ELRARIOAgentDevice agent)
        {
            lock (mSync)
            {
                return m_agentGrps.Values.Any(agentGroupMember => agentGroupMember.AgentGrp.IsAgentPresentInGroup(agent));
            }
        }

        #endregion Associations Management

        public void Load()
        {
            LoadAttributes();
        }
        /// <summary>
        /// Any exception is logged and swallowed, leaving Priority at its previous value.
        /// </summary>
        protected void LoadAttributes()
        {
            try
            {
                QueueBase queue = mEntityCache.GetDevice<QueueBase>(PKey);

                Priority = queue.Priority;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
            }
        }
        #region Virtual Method Overrides
        protected override string GetTypeAsString()
        {
            return "Queue";
        }
        #endregion Virtual Method Overrides
    }
    #endregion Queue Device Class
}
