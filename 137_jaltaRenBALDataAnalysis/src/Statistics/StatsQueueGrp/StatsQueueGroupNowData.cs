/*
 * Computes live "now" statistics for a queue group from the now data of its member queues. Calls
 * waiting and longest waiting are summed and maximised over member queues when a record or
 * call-control event signals queue activity. Every credited record also recomputes estimated wait
 * time and the closed state. AuditStateLists, at most once per 45 seconds unless forced, sorts
 * agents and ring-group extensions of non-historical members into state lists and swaps all lists
 * in at once. Load seeds presence from the members before a forced audit, because the audit's
 * categories depend on presence.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.StatsQueueGrp
{
    using System;
    using System.Collections.Generic;
    using Devices;
    using Framework.Common.Logging;
    using Engine;
    using CallControl.Events;
    using Framework.Common.Collections;

    public class StatsQueueGroupNowData : Queues.QueueNowData
    {
        #region Member variables and Properties

        /// <summary>
        /// A reference to the parent queue object
        /// </summary>
        protected QueueGrp m_QueueGroup;

        /// <summary>
        /// Written by CalculateCallAndLongestWaitingData from the member queue that holds the
        /// longest waiting call.
        /// </summary>
        public override DateTime LWStartedTime
        {
            get;
            set;
        }//public override DateTime LWStartedTime Accessors

        /// <summary>
        /// Sum of Agents and Extens as count
        /// </summary>
        public override int Associated
        {
            // Counts the group's configured Agents plus Extns, not just present devices: 4 agents
            // and 2 extensions give 6.
            get
            {
                // calculate sum
                return m_QueueGroup.Agents.Count + m_QueueGroup.Extns.Count;
            }
        }//public override int Associated Accessors

        #endregion
        #region Events

        #endregion
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="queueGrp">The queue group whos summary data we are calculating</param>
        public StatsQueueGroupNowData(QueueGrp queueGrp)
            : base(queueGrp)
        {
            // Kept separately from the base so group-only members such as Queues, Agents, Extns
            // and IsVirtual can be reached.
            this.m_QueueGroup = queueGrp;
        }//public StatsQueueGroupNowData(QueueGrp queueGrp)
        #endregion

        #region Methods
        public override bool CreditAgentData(Statistics.EventArguments.AgentStateChangedEventArgs e)
        {
            // Non-MCC agents get the base behaviour.
            Mcc.MCCAgent mccAgent = e.Agent as Mcc.MCCAgent;
            if (mccAgent == null)
                return base.CreditAgentData(e);

            // MCC agents created from a stream are rejected with false.
            if (mccAgent.IsCreatedFromStream)
                return false;

            // Other MCC agents are credited only while present, but the method returns true either
            // way.
            if (IsPresent(mccAgent))
            {
                Mcc.QueueData.MCCQueueNowData.CreditMCCAgentData(mccAgent, this);
            }

            return true;
        }

        public override bool Credit(Interfaces.IRecord record)
        {
            bool calculateCallAndLWData = false;

            if (Interfaces.RecordHelper.IsMCC(record))
            {
                ALVOTORecord mccRecord = record as ALVOTORecord;
                if (mccRecord == null)
                    return false;

                // For MCC records the group recalculates only on a queue event whose
                // longest-waiting or messages-waiting value differs from the group's current LW or
                // CW.
                calculateCallAndLWData = mccRecord.Parser.IsQueueEvent && (LW != mccRecord.Parser.LongestWaiting || CW != mccRecord.Parser.MessagesWaiting);
            }
            else if (Interfaces.RecordHelper.IsACD(record))
            {
                Interfaces.IACDRecord acdRecord = record as Interfaces.IACDRecord;
                if (acdRecord == null)
                    return false;

                // For ACD records any queue event triggers a recalculation; records of neither
                // kind skip it but still reach the IVR-state step and return true.
                calculateCallAndLWData = acdRecord.Parser.IsQueueEvent;
            }

            if (calculateCallAndLWData)
                CalculateCallAndLongestWaitingData();

            // Estimated wait time and the closed state are recomputed for every credited record,
            // whether or not calls were recalculated.
            CalculateIsGroupIVRState();


            return true;
        }//public override bool Credit()

        /// <summary>
        /// Credits the queue group now data with the incoming control event.
        /// </summary>
        /// <param name="callControlEvent">The control event to credit the queue group data with.</param>
        public override void Credit(BaseCallControlEvent callControlEvent)
        {
            EventType evtType = callControlEvent.EventType;
            // Only these call events can change member queues' waiting calls.
            switch (evtType)
            {
                case EventType.SelectCallCCE:
                case EventType.OriginateCCE:
                case EventType.ReleaseCCE:
                case EventType.ClearConnectionCCE:
                case EventType.AbandonedCallCCE:
                case EventType.AlertingCCE:
                    CalculateCallAndLongestWaitingData();
                    // Dirty is set even when CW and LW did not change.
                    Dirty = true;
                    break;
                default:
                    break;
            }//switch (evtType)
        }//public override void Credit(BaseCallControlEvent ce)
        /// <summary>
        /// Runs only in live realtime mode, then rebuilds the group-wide state lists from every
        /// member queue's agents or, for ring groups, extensions.
        /// </summary>
        public override void AuditStateLists(bool force = false)
        {
            // only bother auditing in running mode since theres no incentive to recalculate after a historical file is loaded
            if (!Devices.Global.IsRunningInLiveRealtimeMode)
                return;

            DateTime now = DateTime.Now;
            if (!force)
            {
                // Throttle: with a last audit at 10:00:00, a call at 10:00:30 (30 ≤ 45) returns,
                // while one at 10:00:46 runs; the timestamp moves only when an audit runs.
                if ((now - m_dtLastAuditTime).TotalSeconds <= 45)
                {
                    // don't audit yet, wait
                    return;
                }//if ((now - m_dtLastAuditTime).TotalSeconds <= 45)
            }//if (!force)
            m_dtLastAuditTime = now;

            // Fresh dictionaries are filled and assigned at the end, so the published lists are
            // replaced whole rather than edited in place.
            Dictionary<string, Device> availableDevices = new Dictionary<string, Device>();
            Dictionary<string, Device> loggedOutDevices = new Dictionary<string, Device>();
            Dictionary<string, Device> idleDevices = new Dictionary<string, Device>();
            Dictionary<string, Device> acdDevices = new Dictionary<string, Device>();
            Dictionary<string, Device> nonACDDevices = new Dictionary<string, Device>();
            Dictionary<string, Device> outboundDevices = new Dictionary<string, Device>();
            Dictionary<string, Device> DNDDevices = new Dictionary<string, Device>();
            Dictionary<string, Device> MKBDevices = new Dictionary<string, Device>();
            
            // A device found in several member queues is judged once, in the first queue where it
            // appears; later queues skip its key.
            Dictionary<string, Agent> agentAlreadyChecked = new Dictionary<string, Agent>();
            Dictionary<string, Extn> extensionAlreadyChecked = new Dictionary<string, Extn>();

            // loop thru all member queues
            foreach (Queue queue in m_QueueGroup.Queues.Values)
            {
                // Null and historical members add nothing to the lists.
                if (queue == null || queue.IsHistorical)
                    continue;

                // check against agents and extensions only
                if (!queue.IsRingGroup)
                {
                    // Non-ring-group queues contribute their agents; ring groups use the extension
                    // branch below.
                    foreach (Agent agent in queue.Agents.Values)
                    {
                        // if key doesn't exist, then go thru everything
                        string key = agent.MakeKey();
                        try
                        {
                            if (!agentAlreadyChecked.ContainsKey(key))
                            {
                                agentAlreadyChecked.Add(key, agent);

                                // grab the state
                                AgentStates state = AgentStates.Unknown;
                                // The state first passes through GetAgentStateForQueue, which can
                                // turn ACD on a queue outside the group into a non-ACD state.
                                state = GetAgentStateForQueue(agent, agent.GetOverridingState());

                                // A device enters the categories below if its state is one of the
                                // listed ones or if it is present at all.
                                bool availableToQueue = agent.IsAvailableToQueue;
                                // Check if agent is available and ACD or idle and ACD and logged in to this queue
                                if (state == AgentStates.Available || state == AgentStates.Idle || IsPresent(agent) ||
                                    state == AgentStates.ACDByObject || state == AgentStates.ACDToQueue ||
                                    state == AgentStates.NonACDToQueue)
                                {
                                    // cache
                                    if (availableToQueue && IsPresent(agent))
                                    {
                                        // Being listed as available needs IsAvailableToQueue,
                                        // presence and a passing IsInvalidUpdate check.
                                        if (!IsInvalidUpdate(agent))
                                        {
                                            if (!availableDevices.ContainsKey(key))
                                            {
                                                availableDevices.Add(key, agent);
                                            }
                                        }
                                    }

                                    // cache by state
                                    if (AgentStateHelper.IsLoggedOutToQueue(state))
                                    {
                                        // Logged-out wins; otherwise a present device goes into at
                                        // most one of the idle, ACD, non-ACD, outbound, DND or MKB
                                        // lists, in that order of checks.
                                        if (!loggedOutDevices.ContainsKey(key))
                                        {
                                            loggedOutDevices.Add(key, agent);
                                        }
                                    }
                                    else if (IsPresent(agent))
                                    {
                                        if (AgentStateHelper.IsIdle(state))
                                        {
                                            if (!idleDevices.ContainsKey(key))
                                            {
                                                idleDevices.Add(key, agent);
                                            }
                                        }
                                        else if (AgentStateHelper.IsACDToQueue(state))
                                        {
                                            if (!acdDevices.ContainsKey(key))
                                            {
                                                acdDevices.Add(key, agent);
                                            }
                                        }
                                        else if (AgentStateHelper.IsNonACDToQueue(state))
                                        {
                                            if (!nonACDDevices.ContainsKey(key))
                                            {
                                                nonACDDevices.Add(key, agent);
                                            }
                                        }
                                        else if (AgentStateHelper.IsOutboundToQueue(state))
                                        {
                                            if (!outboundDevices.ContainsKey(key))
                                            {
                                                outboundDevices.Add(key, agent);
                                            }
                                        }
                                        else if (AgentStateHelper.IsDND(state))
                                        {
                                            if (!DNDDevices.ContainsKey(key))
                                            {
                                                DNDDevices.Add(key, agent);
                                            }
                                        }
                                        else if (AgentStateHelper.IsMKB(state))
                                        {
                                            if (!MKBDevices.ContainsKey(key))
                                            {
                                                MKBDevices.Add(key, agent);
                                            }
                                        }
                                    }

                                }//if (state == AgentStates.Available || state == AgentStates.Idle || IsPresent(agent) || 
                            }//if (!agentAlreadyChecked.ContainsKey(key))
                        }
                        catch (ArgumentNullException e)
                        {
                            // A failure on one device is logged and the loop moves to the next
                            // device, so the other lists are still built.
                            Logger.Log(Level.ERROR, "{0} {1}", e.Message, e.StackTrace);
                        }//try
                    }//foreach (Agent agent in queue.Agents.Values)
                }
                // RingGroup
                else
                {
                    foreach (Extension.VoiceExtn ext in ((Queues.RingGroup)queue).Extensions.Values)
                    {
                        string key = ext.MakeKey();
                        try
                        {
                            if (!extensionAlreadyChecked.ContainsKey(key))
                            {
                                // Marks the extension as handled so a ring-group extension in
                                // several member queues is judged once.
                                extensionAlreadyChecked[key] = ext;

                                // get base extension
                                Extension.VoiceExtn extn = ext as Extension.VoiceExtn;
                                if (extn != null)
                                {
                                    AgentStates state = GetAgentStateForQueue(extn, extn.GetOverridingState());
                                    bool availableToQueue = extn.IsAvailableToQueue;

                                    // Check if agent is available and ACD or idle and ACD and logged in to this queue
                                    if (state == AgentStates.Available || state == AgentStates.Idle || IsPresent(extn) ||
                                        state == AgentStates.ACDByObject || state == AgentStates.ACDToQueue || state == AgentStates.NonACDToQueue)
                                    {
                                        // cache
                                        if (availableToQueue && IsPresent(ext))
                                        {
                                            if (!IsInvalidUpdate(ext))
                                            {
                                                if (!availableDevices.ContainsKey(key))
                                                {
                                                    availableDevices.Add(key, ext);
                                                }
                                            }
                                        }

                                        // cache by state
                                        if (AgentStateHelper.IsLoggedOutToQueue(state) || ext.HasConfiguredAgentLoggedIn)
                                        {
                                            // Unlike agents, an extension also counts as logged
                                            // out when HasConfiguredAgentLoggedIn is true, even if
                                            // its state is otherwise active.
                                            if (!loggedOutDevices.ContainsKey(key))
                                            {
                                                loggedOutDevices.Add(key, ext);
                                            }
                                        }
                                        else if (IsPresent(ext))
                                        {
                                            if (AgentStateHelper.IsIdle(state))
                                            {
                                                if (!idleDevices.ContainsKey(key))
                                                {
                                                    idleDevices.Add(key, ext);
                                                }
                                            }
                                            else
                                            if (AgentStateHelper.IsACDToQueue(state))
                                            {
                                                if (!acdDevices.ContainsKey(key))
                                                {
                                                    acdDevices.Add(key, ext);
                                                }
                                            }
                                            else if (AgentStateHelper.IsNonACDToQueue(state))
                                            {
                                                if (!nonACDDevices.ContainsKey(key))
                                                {
                                                    nonACDDevices.Add(key, ext);
                                                }
                                            }
                                            else if (AgentStateHelper.IsOutboundToQueue(state))
                                            {
                                                if (!outboundDevices.ContainsKey(key))
                                                {
                                                    outboundDevices.Add(key, ext);
                                                }
                                            }
                                            else if (AgentStateHelper.IsDND(state))
                                            {
                                                if (!DNDDevices.ContainsKey(key))
                                                {
                                                    DNDDevices.Add(key, ext);
                                                }
                                            }
                                            else if (AgentStateHelper.IsMKB(state))
                                            {
                                                if (!MKBDevices.ContainsKey(key))
                                                {
                                                    MKBDevices.Add(key, ext);
                                                }
                                            }
                                        }

                                    }//if (state == AgentStates.Available || state == AgentStates.Idle || IsPresent(extn) || 
                                }//if (extn != null)
                            }//if (!extensionAlreadyChecked.ContainsKey(key))
                        }
                        catch (ArgumentNullException e)
                        {
                            Logger.Log(Level.ERROR, "{0} {1}", e.Message, e.StackTrace);
                        }//try
                    }//foreach (Extension.VoiceExtn ext in ((Queues.RingGroup)queue).Extensions.Values)
                }
            }//foreach (Queue queue in m_QueueGroup.Queues.Values)

            // All eight lists are replaced and Dirty is set even if nothing changed.
            DevicesAvailable = availableDevices;
            LoggedOut = loggedOutDevices;
            Idle = idleDevices;
            ACD = acdDevices;
            NonACD = nonACDDevices;
            Outbound = outboundDevices;
            DND = DNDDevices;
            MKB = MKBDevices;
            
            Dirty = true;
        }//public override void AuditStateLists()

        public virtual void Load()
        {
            // Load runs three steps in order: recalculate waiting data, rebuild presence from
            // members, then force an audit, which needs the presence set first.
            CalculateCallAndLongestWaitingData();

            // Clearing first drops devices no longer present in any non-historical member.
            DevicesPresent.Clear();
            foreach (Queue queue in m_QueueGroup.Queues.Values)
            {
                if (queue.IsHistorical)
                    continue;

                foreach (Device device in queue.QueueNow.DevicesPresent.Values)
                {
                    SetPresence(device, true);
                }
            }

            AuditStateLists(true);

            Dirty = true;
        }

        /// <summary>
        /// Calculate call queue information.  
        /// a. longest waiting call
        /// b. messages waiting
        /// </summary>
        public void CalculateCallAndLongestWaitingData(bool force = false)
        {
            // Returns unless forced or in on-demand or live mode, and the next check returns in
            // on-demand mode even when forced. So the body runs only outside on-demand mode, when
            // forced or live.
            if(!force && !Devices.Global.IsOnDemandSummarizeMode && ! Devices.Global.IsRunningInLiveRealtimeMode)
                return;
            
            if(Devices.Global.IsOnDemandSummarizeMode)
                return;

            int cw = 0;
            int lw = 0;
            Devices.Queue lwQueue = null;
            foreach (jaltaRen.BAL.DataAnalysis.Devices.Queue queue in this.m_QueueGroup.Queues.Values)
            {
                // calculate call credit data for every member queue in this queue group
                Queues.StatsQueueNowData sqnd = queue.QueueNow;

                // add waiting calls
                if (sqnd.CW > 0)
                {
                    // Only queues with calls waiting count.
                    cw += sqnd.CW;
                    // The lwQueue null check makes the first such queue the starting candidate
                    // even when its LW is 0. Example: queues with (CW, LW) of (2, 30), (0, 90) and
                    // (1, 45) give cw 3 and lw 45; the second is ignored because it has no calls
                    // waiting.
                    if (sqnd.LW > lw || lwQueue == null)
                    {
                        // found new longest waiting
                        lw = sqnd.LW;
                        lwQueue = queue;
                    }
                }
            }//foreach (Queue queue in m_QueueGroup.Queues.Values)

            // Dirty is set only when either total changes.
            if (cw != CW || lw != LW)
            {
                CW = cw;
                LW = lw;
                Dirty = true;
            }//if (cw != CW || lw != LW)

            // When no queue has calls waiting, or its start time is unset (MinValue), the previous
            // LWStartedTime and media-server ID are left as they were.
            if (lwQueue != null && lwQueue.QueueNow.LWStartedTime != DateTime.MinValue)
            {
                LWStartedTime = lwQueue.QueueNow.LWStartedTime;
                LWStartedTimeMediaServerId = lwQueue.MediaServer.PKey;
            }
        }//public void CalculateCallAndLongestWaitingData()

        /// <summary>
        /// Calls waiting across the group: the sum of the member queues' calls waiting.
        /// </summary>
        protected int CalculateCW()
        {
            int cw = 0;
            foreach (jaltaRen.BAL.DataAnalysis.Devices.Queue queue in this.m_QueueGroup.Queues.Values)
            {
                // Adds every member's CW, including zeros, so the total matches the one in
                // CalculateCallAndLongestWaitingData.
                cw += queue.QueueNow.CW;
            }
            return cw;
        }

        /// <summary>
        /// Longest waiting across the group: the largest LW among member queues with calls waiting.
        /// </summary>
        protected int CalculateLW()
        {
            int lw = 0;
            foreach (jaltaRen.BAL.DataAnalysis.Devices.Queue queue in this.m_QueueGroup.Queues.Values)
            {
                // A member with no calls waiting is ignored even if its LW is large; with none
                // waiting, the result is 0.
                if (queue.QueueNow.CW > 0 && queue.QueueNow.LW > lw)
                {
                    lw = queue.QueueNow.LW;
                }
            }
            return lw;
        }

        /// <summary>
        /// Calculates if a group is currently all in IVR state
        /// </summary>
        public void CalculateIsGroupIVRState()
        {
            // Same mode rule as the call calculation but with no force option.
            if (!Devices.Global.IsOnDemandSummarizeMode && !Devices.Global.IsRunningInLiveRealtimeMode)
                return;

            // Stays false unless a non-MCC member is open, so a group with no such members ends up
            // closed.
            bool isGroupOpen = false;

            QueueGrp qsbt = this.m_QueueGroup;
            // Non-virtual groups average EWT over non-MCC members. Virtual groups take the EWT of
            // the open member with the fewest calls waiting.
            if (!qsbt.IsVirtual)
            {
                double totalWaitTime = 0.0;
                int waitQueueCount = 0;

                // iterate through queues
                foreach (Queue queue in qsbt.Queues.Values)
                {
                    // MCC queues count neither toward openness nor toward EWT.
                    if (queue is Mcc.MCCQueue)
                        continue;

                    //  if any queue not closed, then it is open
                    if (!queue.QueueNow.IsClosed)
                    {
                        isGroupOpen = true;
                    }

                    // Closed members still add to the average.
                    totalWaitTime += queue.QueueNow.EstimatedWaitTime.TotalSeconds;
                    waitQueueCount++;
                }//foreach (Queue queue in qsbt.Queues.Values)

                double ewt = 0.0;

                // The average divides by the non-MCC member queues only, matching the total. With
                // two non-MCC queues at 60 s and 30 s plus one MCC queue, the EWT is 90 / 2 = 45 s.
                // With zero such queues the EWT is 0, which avoids a division by zero.
                if (waitQueueCount > 0)
                    ewt = totalWaitTime / waitQueueCount;
                
                // assign Estimated Wait Time to queue object
                TimeSpan ts = EstimatedWaitTime;
                // Dirty is set below only if the new EWT differs from the previous one.
                this.EstimatedWaitTime = TimeSpan.FromSeconds(ewt);

                // credit stat data if a new ewt found
                if (EstimatedWaitTime != ts)
                {
                    Dirty = true;
                }
            }//if (!qsbt.IsVirtual)
            else
            {
                Device bestQueue = null;
                foreach (Queue queue in qsbt.Queues.Values)
                {
                    if (queue is Mcc.MCCQueue)
                        continue;

                    //  if any queue not closed, then it is open
                    if (!queue.QueueNow.IsClosed)
                    {
                        isGroupOpen = true;

                        // Strict > keeps the earlier queue on a tie: open members with CW 3, 1 and
                        // 1 select the second.
                        if (bestQueue == null ||
                            GetCallsWaiting(bestQueue) > GetCallsWaiting(queue))
                            bestQueue = queue;
                    }
                }

                // assign Estimated Wait Time to queue object
                TimeSpan ts = EstimatedWaitTime;
                // With no open member, EWT is zero.
                this.EstimatedWaitTime = (bestQueue != null) ? (bestQueue as Queue).QueueNow.EstimatedWaitTime : new TimeSpan();

                // credit stat data if a new ewt found
                if (EstimatedWaitTime != ts)
                {
                    Dirty = true;
                }
            }


            // reverse the logic
            IsClosed = !isGroupOpen;        
        }

        /// <summary>
        /// Get list of children
        /// </summary>
        /// <returns></returns>
        protected override IEnumerable<Device> GetDeviceList()
        {
            // Uses MyDevice rather than m_QueueGroup; any other device type gives an empty list,
            // and null Agents or Extns collections are skipped.
            QueueGrp qsbt = this.MyDevice as QueueGrp;
            if (qsbt != null)
            {
                // get agents and extensions

                IList<Device> agentAndExtns = new List<Device>();
                
                // agents
                if (qsbt.Agents != null)
                    agentAndExtns.AddAll(qsbt.Agents.Values);

                // extns
                if (qsbt.Extns != null)
                    agentAndExtns.AddAll(qsbt.Extns.Values);

                return agentAndExtns;
            }//if (qsbt != null)

            return new List<Device>();
        }//protected override IEnumerable<Device> GetDeviceList()

        protected override AgentStates GetAgentStateForQueue(Device device, AgentStates state)
        {
            // Starts from the given state and changes it only in the case below.
            AgentStates ret_state = state;

            // credit agents only if on ACD on assoc queue

            QueueGrp qsbt = this.m_QueueGroup;
            // GetAssocQueueForDevice supplies the queue tested below for group membership.
            Queue assocQueue = GetAssocQueueForDevice(device);

            // With the setting on and a non-null device, ACD-to-queue on a queue absent from the
            // group (by MakeKey) becomes non-ACD, keeping the hold variant for hold states.
            if (jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats.StatisticGlobal.Settings.CreditQNowAgentOnACDOnlyIfAgentOnACDThisQueue && device != null)
            {
                // check if this queue is a member of the group. if not, then set as does not exist
                if (assocQueue == null ||
                    (assocQueue!= null && 
                     !qsbt.Queues.ContainsKey(assocQueue.MakeKey())))
                {
                    // only check for ACD states
                    if (AgentStateHelper.IsACDToQueue(state))
                    {
                        // the agent is uncredited
                        ret_state = AgentStateHelper.IsHoldState(state)
                                        ? AgentStates.NonACDOnHoldToQueue
                                        : AgentStates.NonACDToQueue;
                    }
                }
            }

            return ret_state;
        }
        #endregion
        #region Private Methods
        private int GetCallsWaiting(Device queue)
        {
            // Anything that is not a queue counts as zero calls waiting.
            if (!(queue is jaltaRen.BAL.DataAnalysis.Devices.Queue))
            {
                return 0;
            }
            return (queue as jaltaRen.BAL.DataAnalysis.Devices.Queue).QueueNow.CW;
        }//private int GetCallsWaiting(Device queue)
        #endregion
    }//public class StatsQueueGroupNowData : Queues.QueueNowData
}//namespace jaltaRen.BAL.DataAnalysis.Statistics.StatsQueueGrp
