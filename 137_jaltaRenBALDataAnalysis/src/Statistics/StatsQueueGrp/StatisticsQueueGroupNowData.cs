/*
 * Keeps the live statistics for a queue group: the waiting figures CW and LW, the estimated wait
 * time, the closed flag, and per-state lists of the group's agents and ring-group extensions.
 * Record events arrive through Credit. Credit recomputes CW and LW only when a record's waiting
 * figures differ from the stored ones, and then always recomputes the wait time. Agent events
 * arrive through CreditAgentData; MCC agents go to MCCQueueNowData and all others go to the base
 * class. AuditStateLists rebuilds the state lists from each member queue at most once per 45
 * seconds unless forced, and Load resets that timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using Agent = jaltaRen.BAL.DataAnalysis.Devices.Agent;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData;
using jaltaRen.Framework.Common;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.BAL.DataAnalysis.Statistics.StatsQueueGrp
{
    public class StatisticsQueueGroupNowData : StatsQueueGroupNowData
    {
        /// <summary>
        /// Time of the last audit that got past the throttle. DateTime.MinValue means no audit has
        /// run yet, which both skips the 45-second wait and forces the lists to be replaced.
        /// </summary>
        private DateTime audited = DateTime.MinValue;

        public StatisticsQueueGroupNowData(QueueGrp queueGrp) : base(queueGrp)
        {
        }

        /// <summary>
        /// MCC agents created from the stream return false without crediting. Other MCC agents are
        /// credited through MCCQueueNowData only when some member queue reports them present, yet
        /// the method returns true either way.
        /// </summary>
        public override bool CreditAgentData(AgentStateChangedEventArgs e)
        {
            if (!(e.Agent is MCCAgent))
            {
                return base.CreditAgentData(e);
            }

            // Wait until it is appropriate to update these stats.
            if (((MCCAgent)e.Agent).IsCreatedFromStream)
            {
                return false;
            }

            if (IsPresent(e.Agent))
            {
                MCCQueueNowData.CreditMCCAgentData((MCCAgent)e.Agent, this);
            }

            return true;
        }

        /// <summary>
        /// Returns false only when a record classed as MCC or ACD is not of the expected record
        /// type; otherwise it returns true whether or not anything changed. The record's waiting
        /// figures serve only as a trigger, because CW and LW are then recomputed by CalculateCW
        /// and CalculateLW.
        /// </summary>
        public override bool Credit(IRecord record)
        {
            bool creditable = false;

            if (RecordHelper.IsMCC(record))
            {
                ALVOTORecord alvoToRecord = record as ALVOTORecord;

                if(alvoToRecord == null)
                {
                    return false;
                }

                // MCC records compare MessagesWaiting against CW, while ACD records below compare
                // CallsWaiting. One changed figure on a queue event is enough: with LW equal, a
                // stored CW of 3 against a record value of 4 makes the record creditable.
                creditable = alvoToRecord.Parser.IsQueueEvent
                               && ((LW != alvoToRecord.Parser.LongestWaiting) || (CW != alvoToRecord.Parser.MessagesWaiting));
            }
            else if (RecordHelper.IsACD(record))
            {
                IACDRecord acdRecord = record as IACDRecord;

                if(acdRecord == null)
                {
                    return false;
                }

                IACDFunctionCode parser = acdRecord.Parser;
                creditable = parser.IsQueueEvent &&
                               ((LW != acdRecord.Parser.LongestWaiting) || (CW != acdRecord.Parser.CallsWaiting));
            }

            if (creditable)
            {
                CW = CalculateCW();
                LW = CalculateLW();
                Dirty = true;
            }

            // NOTE: ALWAYS call this function 9.15.13
            CalculateIsGroupIVRState();
            // The wait-time step above sets Dirty, so every call that reaches this line leaves the
            // data dirty even when CW and LW did not change.
            return true;
        }

        /// <summary>
        /// Sorts the agents of ordinary member queues and the extensions of ring-group member
        /// queues into dictionaries keyed by MakeKey: available, logged out, idle, ACD, non-ACD,
        /// outbound, DND and MKB. Unless force is true, a call made within 45 seconds of the last
        /// audit returns at once. For example, a call 30 seconds after the last audit is skipped
        /// and a call 50 seconds after it runs.
        /// </summary>
        public override void AuditStateLists(bool force = false)
        {
            DateTime now = DateTime.Now;
            // Read before audited is overwritten, so it reflects whether any audit had run before
            // this call.
            bool previouslyAudited = audited != DateTime.MinValue;

            if (!force)
            {
                if (previouslyAudited)
                {
                    if (((now - audited).TotalSeconds) < 45)
                    {
                        return;
                    }
                }
            }
            audited = now;

            Dictionary<string, Device> devicesAvailable = new Dictionary<string, Device>();
            Dictionary<string, Device> loggedOut = new Dictionary<string, Device>();
            Dictionary<string, Device> idle = new Dictionary<string, Device>();
            Dictionary<string, Device> acd = new Dictionary<string, Device>();
            Dictionary<string, Device> nonACD = new Dictionary<string, Device>();
            Dictionary<string, Device> outbound = new Dictionary<string, Device>();
            Dictionary<string, Device> dND = new Dictionary<string, Device>();
            Dictionary<string, Device> missedCallback = new Dictionary<string, Device>();
            // Holds agents already sorted, so an agent reached through several member queues is
            // sorted only on its first visit.
            Dictionary<string, Agent> assocDevices = new Dictionary<string, Agent>();
            Dictionary<string, Extn> assocExtns = new Dictionary<string, Extn>();

            QueueGrp queueGrp = m_QueueGroup;

            foreach (Queue queue in queueGrp.Queues.Values)
            {
                // Ring groups contribute their voice extensions; every other queue contributes its
                // agents.
                if (queue is RingGroup)
                {
                    foreach (VoiceExtn extn in ((RingGroup)queue).Extensions.Values)
                    {
                        string key = extn.MakeKey();

                        try
                        {
                            if (!assocDevices.ContainsKey(key))
                            {
                                assocExtns[key] = extn;
                                AgentStates agentState = (AgentStates)0;
                                bool availableToQueue = false;

                                if (extn != null)
                                {
                                    VoiceExtn voiceExtn = extn;

                                    // The overriding state passes through GetAgentStateForQueue,
                                    // so ACD work on a queue outside this group can be reclassed
                                    // before sorting.
                                    agentState = GetAgentStateForQueue(extn, voiceExtn.GetOverridingState());
                                    availableToQueue = voiceExtn.IsAvailableToQueue;

                                    // A device in any state other than LoggedIn or the zero state
                                    // is skipped entirely, availability included, when no member
                                    // queue reports it present.
                                    if (agentState != AgentStates.LoggedIn && agentState != 0)
                                    {
                                        if (!IsPresent(voiceExtn)) continue;
                                    }
                                }

                                // Availability is recorded apart from the state category, so a
                                // device can appear in devicesAvailable and in one state list at
                                // the same time.
                                if (availableToQueue && !devicesAvailable.ContainsKey(key))
                                {
                                    devicesAvailable.Add(key, (Device)extn);
                                }

                                // Logged-out devices are listed without a presence check. The
                                // other categories need IsPresent and take only the first test
                                // that matches, in this order.
                                if (AgentStateHelper.IsLoggedOutToQueue(agentState))
                                {
                                    if (!loggedOut.ContainsKey(key)) loggedOut.Add(key, (Device)extn);
                                }
                                else if (IsPresent(extn))
                                {
                                    if (AgentStateHelper.IsIdle(agentState))
                                    {
                                        if (!idle.ContainsKey(key)) idle.Add(key, (Device)extn);
                                    }
                                    else if (AgentStateHelper.IsACDToQueue(agentState))
                                    {
                                        if (!acd.ContainsKey(key)) acd.Add(key, (Device)extn);
                                    }
                                    else if (AgentStateHelper.IsNonACDToQueue(agentState))
                                    {
                                        if (!nonACD.ContainsKey(key)) nonACD.Add(key, (Device)extn);
                                    }
                                    else if (AgentStateHelper.IsOutboundToQueue(agentState))
                                    {
                                        if (!outbound.ContainsKey(key)) outbound.Add(key, (Device)extn);
                                    }
                                    else if (AgentStateHelper.IsDND(agentState))
                                    {
                                        if (!dND.ContainsKey(key)) dND.Add(key, (Device)extn);
                                    }
                                    else if (AgentStateHelper.IsMKB(agentState))
                                    {
                                        if (!missedCallback.ContainsKey(key)) missedCallback.Add(key, (Device)extn);
                                    }
                                }
                            }
                        }
                        catch (System.ArgumentNullException excep)
                        {
                            Logger.Log(jaltaRen.Framework.Common.Logging.Level.EXCEPTION, "{0} {1}", excep.Message, excep.StackTrace);
                        }
                    }
                }
                else
                {
                    // The same classification as for ring-group extensions, applied to each agent.
                    foreach (Agent agent in queue.Agents.Values)
                    {
                        String deviceID = agent.MakeKey();

                        try
                        {
                            if (!assocDevices.ContainsKey(deviceID))
                            {
                                assocDevices.Add(deviceID, agent);
                                AgentStates state = (AgentStates)0;

                                state = GetAgentStateForQueue(agent, agent.GetOverridingState());
                                bool availableToQueue = agent.IsAvailableToQueue;

                                if (state != AgentStates.LoggedIn && state != 0)
                                {
                                    if (!IsPresent(agent)) continue;
                                }

                                if (availableToQueue)
                                {
                                    if (!devicesAvailable.ContainsKey(deviceID)) devicesAvailable.Add(deviceID, (Device)agent);
                                }

                                if (AgentStateHelper.IsLoggedOutToQueue(state))
                                {
                                    if (!loggedOut.ContainsKey(deviceID)) loggedOut.Add(deviceID, (Device)agent);
                                }
                                else if (IsPresent(agent))
                                {
                                    if (AgentStateHelper.IsIdle(state))
                                    {
                                        if (!idle.ContainsKey(deviceID)) idle.Add(deviceID, (Device)agent);
                                    }
                                    else if (AgentStateHelper.IsACDToQueue(state))
                                    {
                                        if (!acd.ContainsKey(deviceID)) acd.Add(deviceID, (Device)agent);
                                    }
                                    else if (AgentStateHelper.IsNonACDToQueue(state))
                                    {
                                        if (!nonACD.ContainsKey(deviceID)) nonACD.Add(deviceID, (Device)agent);
                                    }
                                    else if (AgentStateHelper.IsOutboundToQueue(state))
                                    {
                                        if (!outbound.ContainsKey(deviceID)) outbound.Add(deviceID, (Device)agent);
                                    }
                                    else if (AgentStateHelper.IsDND(state))
                                    {
                                        if (!dND.ContainsKey(deviceID)) dND.Add(deviceID, (Device)agent);
                                    }
                                    else if (AgentStateHelper.IsMKB(state))
                                    {
                                        if (!missedCallback.ContainsKey(deviceID)) missedCallback.Add(deviceID, (Device)agent);
                                    }
                                }
                            }
                        }
                        catch (System.ArgumentNullException excep)
                        {
                            Logger.Log(jaltaRen.Framework.Common.Logging.Level.EXCEPTION, "{0} {1}", excep.Message, excep.StackTrace);
                        }
                    }
                }
            }

            // The stored lists are replaced only on the first audit or when some category count
            // differs. For example, idle going from 3 to 4 replaces all eight lists and sets
            // Dirty, while equal counts keep the old lists and leave Dirty unchanged.
            if (!previouslyAudited
                || (DevicesAvailable.Count != devicesAvailable.Count)
                || (LoggedOut.Count != loggedOut.Count)
                || (Idle.Count != idle.Count)
                || (ACD.Count != acd.Count)
                || (NonACD.Count != nonACD.Count)
                || (Outbound.Count != outbound.Count)
                || (DND.Count != dND.Count)
                || (MKB.Count != missedCallback.Count))
            {
                DevicesAvailable = devicesAvailable;
                LoggedOut = loggedOut;
                Idle = idle;
                ACD = acd;
                NonACD = nonACD;
                Outbound = outbound;
                DND = dND;
                MKB = missedCallback;

                Dirty = true;
            }
        }

        /// <summary>
        /// Returns the group's agents followed by its extensions, skipping either collection when
        /// it is null; a MyDevice that is not a QueueGrp yields an empty list.
        /// </summary>
        protected override IEnumerable<Device> GetDeviceList()
        {
            QueueGrp queueGrpDevice = this.MyDevice as QueueGrp;

            if(queueGrpDevice != null)
            {
                IList<Device> returnList = new List<Device>();

                if(queueGrpDevice.Agents != null)
                {
                    returnList.AddAll(queueGrpDevice.Agents.Values);
                }

                if (queueGrpDevice.Extns != null)
                {
                    returnList.AddAll(queueGrpDevice.Extns.Values);
                }

                return returnList;
            }

            return new List<Device>();
        }

        public override int Associated
        {
            get
            {
                // Agents and extensions are counted together, so 5 agents and 2 extensions give 7.
                return m_QueueGroup.Agents.Count + m_QueueGroup.Extns.Count;
            }
        }

        /// <summary>
        /// A device counts as present in the group when any member queue's now-data reports it
        /// present. The first match returns true, and a group with no queues returns false.
        /// </summary>
        public override bool IsPresent(Device agent)
        {
            foreach (Queue queue in m_QueueGroup.Queues.Values)
            {
                StatsQueueNowData ready = queue.QueueNow as StatsQueueNowData;

                if (ready.IsPresent(agent))
                {
                    return true;
                }
            }
            return false;
        }

        public override void Load()
        {
            base.Load();
            // Resetting audited after base.Load makes the audit below bypass the throttle and
            // replace every list; Dirty is then set regardless of the result.
            audited = DateTime.MinValue;
            AuditStateLists();
            Dirty = true;
        }

        /// <summary>
        /// When the setting CreditQNowAgentOnACDOnlyIfAgentOnACDThisQueue is on and device is not
        /// null, an ACD state whose associated queue is missing or outside this group is reclassed.
        /// It becomes HoldACDOtherQueue for hold states and ACDOtherQueue otherwise. In every other
        /// case the state is returned unchanged.
        /// </summary>
        protected override AgentStates GetAgentStateForQueue(Device device, AgentStates state)
        {
            AgentStates result = state;
            QueueGrp thisQueueGroup = m_QueueGroup;

            Queue queue = GetAssocQueueForDevice(device);

            if (GlobalStats.StatisticGlobal.Settings.CreditQNowAgentOnACDOnlyIfAgentOnACDThisQueue && device != null)
            {
                // Group membership is tested by looking up the queue's MakeKey in this group's
                // Queues.
                if (queue == null || (queue != null && !thisQueueGroup.Queues.ContainsKey(queue.MakeKey())))
                {
                    if (AgentStateHelper.IsACDToQueue(state))
                    {
                        result = AgentStateHelper.IsHoldState(state) ? AgentStates.HoldACDOtherQueue : AgentStates.ACDOtherQueue;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the queue's current CW, or 0 for a device that is not a Queue.
        /// </summary>
        private int GetCallsWaiting(Device queue)
        {
            if (!(queue is Queue))
            {
                return 0;
            }

            return ((Queue)queue).QueueNow.CW;
        }

        /// <summary>
        /// Sets the group's EstimatedWaitTime from its non-MCC member queues, and for a virtual
        /// group also IsClosed, then sets Dirty.
        /// </summary>
        private void CalculateIsGroupIVRState()
        {
            QueueGrp thisQueueGroup = m_QueueGroup;
            // For a group that is not virtual, the average is over the non-MCC queues only.
            // Example: waits of 30 s and 60 s plus one MCC queue give 90 / 2 = 45 s.
            if (!thisQueueGroup.IsVirtual)
            {
                double totalTicks = 0;
                int countedQueues = 0;

                foreach (Queue queue in thisQueueGroup.Queues.Values)
                {
                    if (queue is MCCQueue)
                    {
                        continue;
                    }

                    StatsQueueNowData stats = queue.QueueNow;
                    totalTicks += stats.EstimatedWaitTime.TotalSeconds;
                    countedQueues++;
                }

                double averageSeconds = 0;
                if (countedQueues > 0)
                {
                    // With no counted queues, for example when all member queues are MCC queues,
                    // the average stays 0 instead of dividing by zero.
                    averageSeconds = totalTicks / countedQueues;
                }

                EstimatedWaitTime = TimeSpan.FromSeconds(averageSeconds);
            }
            else
            {
                // A virtual group is closed only when every non-MCC queue is closed or there are
                // none. Its wait time is that of the open queue with the fewest calls waiting, and
                // ties keep the earlier queue: open queues with CW 5, 2 and 2 pick the second.
                // With no open queue the wait is zero.
                Device queueHoldingCalls = null;
                IsClosed = true;
                foreach (Queue queue in thisQueueGroup.Queues.Values)
                {
                    if (queue is MCCQueue)
                    {
                        continue;
                    }

                    if (!queue.QueueNow.IsClosed)
                    {
                        IsClosed = false;

                        if (queueHoldingCalls == null)
                        {
                            queueHoldingCalls = queue;
                        }
                        else
                        {
                            if (GetCallsWaiting(queueHoldingCalls) > GetCallsWaiting(queue))
                            {
                                queueHoldingCalls = queue;
                            }
                        }
                    }
                }

                EstimatedWaitTime = queueHoldingCalls != null ? ((Queue)queueHoldingCalls).QueueNow.EstimatedWaitTime : new TimeSpan();
            }
            Dirty = true;
        }

        public void setCallsStat(int callCount, int longestWaiting)
        {
            return;
        }
    }
}
