/*
 * Keeps an agent group's statistics in an AgentGrpTotals object and in a DeviceByDeviceDataMgr,
 * and feeds them from three sources. Load subscribes a handler to each agent's state changes; the
 * handler drops repeated events for the same credit and then adds counts and durations for the
 * state the agent just left. Queued events whose cause is Offered and whose service device is this
 * group record the queue and the answering group on the conversation metadata. SMDR records are
 * credited to the called agent's device-by-device data, and RecalculateAllGroupDurations rebuilds
 * the work, make-busy, DND and shift durations from per-agent shift totals.
 */
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
    /// <summary>
    /// Agent group that adds statistics crediting on top of AgentGrp; the totals and device data it
    /// owns are cleared by ResetStats or ACDDateChanged and pushed out by Flush.
    /// </summary>
    public class StatisticsAgentGrp : AgentGrp
    {
        #region MEMBERS
        protected AgentGrpTotals m_AgentGroupTotals;
        protected DeviceByDeviceDataMgr m_DeviceByDevice;
        /// <summary>
        /// Maps agent.ID to the LastCreditedTime ticks seen on the last state change that was
        /// handled, so later events for the same credit can be told apart.
        /// </summary>
        protected Dictionary<string, long> m_lastCreditedInfo;
        /// <summary>
        /// Holds the delegate subscribed to each agent, keyed by agent.MakeKey(), so that Load can
        /// later remove that same delegate instance.
        /// </summary>
        private readonly Dictionary<string, AgentStateChanged> m_EventHandles;

        #endregion

        #region PROPERTIES
        public AgentGrpTotals AgentGroupTotals { get { return m_AgentGroupTotals; } }

        public DeviceByDeviceDataMgr DeviceByDeviceMgr { get { return m_DeviceByDevice; } }

        /// <summary>
        /// True as soon as one agent credits by events; false when Agents is null or holds no such
        /// agent.
        /// </summary>
        public override bool IsCredittingEventBased
        {
            get
            {
                if (Agents != null)
                {
                    foreach (Agent agent in this.Agents.Values)
                    {
                        if (agent.IsCredittingEventBased)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }
        #endregion

        #region INITIALIZATION
        public StatisticsAgentGrp(Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr)
            : base(pKey, mediaServer, iD, name, deviceMgr)
        {
            // Both stores are handed this group, so they must be created before any credit, flush
            // or reset call reaches them.
            m_DeviceByDevice = new DeviceByDeviceDataMgr(this);
            m_AgentGroupTotals = new AgentGrpTotals(this);
            m_lastCreditedInfo = new Dictionary<string, long>();
            m_EventHandles = new Dictionary<string, AgentStateChanged>();
        }

        /// <summary>
        /// Handlers are detached from the agents loaded so far before base.Load runs. Without this,
        /// each reload would add another handler per agent, and one state change would be credited
        /// several times.
        /// </summary>
        public override bool Load()
        {
            foreach (Agent agent in Agents.Values)
            {
                if (m_EventHandles.TryGetValue(agent.MakeKey(), out AgentStateChanged handler))
                {
                    agent.OnAgentStateChanged -= handler;
                }
            }
            m_EventHandles.Clear();

            bool retVal = base.Load();

            foreach (Agent agent in Agents.Values)
            {
                // A new delegate is made per agent and stored, because removing a handler needs
                // the instance that was added.
                AgentStateChanged handler = new AgentStateChanged(OnAgentStateChanged);
                agent.OnAgentStateChanged += handler;
                m_EventHandles[agent.MakeKey()] = handler;
            }
            return retVal;
        }

        #endregion

        #region METHODS
        /// <summary>
        /// Clears only the group totals; device-by-device data is kept until ACDDateChanged.
        /// </summary>
        public override void ResetStats()
        {
            m_AgentGroupTotals.ResetStats();
        }

        /// <summary>
        /// Device data is reset with the ACD time for this group's media.
        /// </summary>
        public override void ACDDateChanged()
        {
            m_AgentGroupTotals.ResetStats();
            m_DeviceByDevice.ResetStats(StatisticManager.GetACDTimeByMedia(GetMediaID()));
        }

        /// <summary>
        /// Returns false when the base class rejects the record, when it is not SMDR, when the cast
        /// gives null or when it has no called agent; otherwise the result comes from the
        /// device-by-device credit.
        /// </summary>
        public override bool CreditDevice(IRecord record)
        {
            if (!base.CreditDevice(record))
            {
                return false;
            }

            if (!record.IsSMDR())
            {
                return false;
            }

            ISMDRRecord smdrRecord = record.SMDRCast();
            if (smdrRecord == null || smdrRecord.CalledAgent == null)
            {
                return false;
            }

            return m_DeviceByDevice.Credit((Device)smdrRecord.CalledAgent, record);
        }

        /// <summary>
        /// Only Queued events can affect this group. Both ref flags are reset to false and are
        /// never set to true here.
        /// </summary>
        public override bool EventAffectsMe(ConvEvent cEvent, ref bool joinConv, ref bool leaveConv)
        {
            bool retVal = false;
            joinConv = false;
            leaveConv = false;

            if (cEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.Queued)
            {
                retVal = CheckOfferedEvent(cEvent);
            }

            return retVal;
        }

        /// <summary>
        /// EventAffectsMe has already run CheckOfferedEvent, and HandleOfferedEvent runs it again,
        /// so the offered test and its notice log happen twice for each matching event.
        /// </summary>
        public override void CreditConvEvent(ConvEvent evt)
        {
            bool joinConv = false;
            bool leaveConv = false;

            if (EventAffectsMe(evt, ref joinConv, ref leaveConv))
            {
                if (evt.EventType == global::Elderix.PlatformGateway.Messaging.EventType.Queued)
                {
                    HandleOfferedEvent(evt);
                }
            }
        }

        /// <summary>
        /// Stops and returns false if the base flush fails; the group totals and device data are
        /// flushed only after it succeeds.
        /// </summary>
        public override bool Flush()
        {
            if (!base.Flush())
            {
                return false;
            }

            if (m_AgentGroupTotals != null)
                m_AgentGroupTotals.Flush();

            if (m_DeviceByDevice != null)
                m_DeviceByDevice.Flush(StatisticManager.GetACDTimeByMedia(GetMediaID()));

            return true;
        }

        /// <summary>
        /// Matches only when the cause is Offered and the event's Service device equals this group.
        /// </summary>
        private bool CheckOfferedEvent(ConvEvent cEvent)
        {
            bool retVal = false;

            if (cEvent.EventCause == global::Elderix.PlatformGateway.Messaging.EventCause.Offered &&
                this.Equals(cEvent.GetDeviceByType(global::Elderix.PlatformGateway.Messaging.DeviceType.Service)))
            {
                if (Logger.ShouldLog(Level.Notice))
                {
                    Logger.Log(Level.Notice, "Agent Group {0} found for new call.", this);
                }
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// SetQueueForDevice supplies the queue; when it returns null, no answering group is
        /// recorded.
        /// </summary>
        private void HandleOfferedEvent(ConvEvent cEvent)
        {
            if (CheckOfferedEvent(cEvent))
            {
                if (cEvent.ConversationMetadata != null)
                {
                    Queue queue = cEvent.ConversationMetadata.SetQueueForDevice(this);
                    if (queue != null)
                    {
                        // Records the queue key, this group's key and the event time as the
                        // answering agent group.
                        cEvent.ConversationMetadata.SetAnsweringAgentGroup(queue.PKey, PKey, cEvent.EventTime);
                    }
                }
            }
        }

        /// <summary>
        /// Handles agent state changes. Nothing is credited when the agent's overriding state still
        /// equals its last credited state, or when the agent is not present in this group.
        /// </summary>
        private void OnAgentStateChanged(object sender, AgentStateChangedEventArgs e)
        {
            Agent agent = e.Agent;
            if (agent != null && agent.shifts != null)
            {
                AgentStates lastState = agent.shifts.ShiftDayTotals.LastCreditedState;
                if (agent.GetOverridingState() != lastState)
                {
                    if (!agent.PresenceData.IsPresentIn(this))
                    {
                        //If we are not present for the agent being changed, we will skip the call to the next one.
                        return;
                    }

                    //CX-41197: Filter duplicate events which are generated for each media devices associated with the agent.
                    bool creditJoinACDCount = true;
                    // Worked case: the first event for an agent stores LastCreditedTime ticks T
                    // and credits. A second event from another media device finds T stored again
                    // and has a CurrentTime other than LastCreditedTime, so it is skipped. A new
                    // credit changes the ticks, which updates the entry and credits again.
                    if (m_lastCreditedInfo.TryGetValue(agent.ID, out long lastcreditedtime))
                    {
                        long lastcredite = agent.shifts.ShiftDayTotals.LastCreditedTime.Ticks;
                        if (lastcreditedtime == lastcredite && e.CurrentTime != agent.shifts.ShiftDayTotals.LastCreditedTime)
                        {
                            creditJoinACDCount = false;
                        }
                        else
                        {
                            m_lastCreditedInfo[agent.ID] = agent.shifts.ShiftDayTotals.LastCreditedTime.Ticks;
                        }
                    }
                    else
                    {
                        m_lastCreditedInfo.Add(agent.ID, agent.shifts.ShiftDayTotals.LastCreditedTime.Ticks);
                    }

                    if (creditJoinACDCount)
                        DoCreditAgentStateChange(agent);
                }
            }
        }

        /// <summary>
        /// Reads the peg flag, the duration and the state from the agent's last credit. Occupancy
        /// is credited first, then the previous state, then the shift duration. The shift duration
        /// uses the value after CreditPreviousAgentState, which may have set it to 0.
        /// </summary>
        private void DoCreditAgentStateChange(Agent agent)
        {
            bool pegCount = agent.shifts.ShiftDayTotals.LastCreditedPegCount;
            int duration = agent.shifts.ShiftDayTotals.LastCreditedDuration;
            AgentStates lastCreditedState = agent.shifts.ShiftDayTotals.LastCreditedState;
            bool lastCreditShortACD = false;
            //Since overloaded mkb state for MCC takes time to clear when call count drop to zero, we are checking the 'LastCreditedShortACD'
            if (agent is MCCAgent mccAgent)
            {
                lastCreditShortACD = mccAgent.MCCShiftStats.MCCShiftDayTotals.LastCreditedShortACD;
            }

            CreditQueueOccupancy(lastCreditedState, duration);

            // For MCC agents the peg goes to the state being entered, and the previous state gets
            // duration only, so one transition is never pegged twice.
            if (agent is MCCAgent && pegCount)
            {
                CreditNewAgentState(agent as MCCAgent);
                pegCount = false;
            }

            CreditPreviousAgentState(agent, pegCount, ref duration, lastCreditedState, lastCreditShortACD);

            m_AgentGroupTotals.ShiftDuration += duration;
        }

        /// <summary>
        /// Adds a count (when pegCount is set) and the duration to the totals for the state that
        /// was left. WorkTime adds duration only. States not listed change nothing here, and their
        /// duration still reaches ShiftDuration.
        /// </summary>
        private void CreditPreviousAgentState(Agent agent, bool pegCount, ref int duration, AgentStates lastCreditedState, bool lastCreditShortACD)
        {
            switch (lastCreditedState)
            {
                case AgentStates.Talking:
                    if (pegCount)
                    {
                        m_AgentGroupTotals.ACDCount++;
                    }

                    // A talk counts as short ACD when it is shorter than the associated queue's
                    // ShortACDTalk, or 20 when agent, queue or value is null, and the agent is not
                    // now Held. Example: threshold 20 and duration 12 count; 25 does not. MCC
                    // agents also count when LastCreditedShortACD is set. This test runs whether
                    // or not pegCount is set.
                    if (((agent?.AssocQueue?.ShortACDTalk ?? 20) > duration && agent.GetOverridingState() != AgentStates.Held)
                        || (agent is MCCAgent && lastCreditShortACD))
                    {
                        m_AgentGroupTotals.ShortACDCount++;
                    }

                    m_AgentGroupTotals.ACDDuration += duration;
                    break;
                case AgentStates.Held:
                    if (pegCount)
                    {
                        m_AgentGroupTotals.HoldACDCount++;
                    }

                    m_AgentGroupTotals.HoldACDDuration += duration;
                    break;
                case AgentStates.Personal:
                    if (pegCount)
                    {
                        m_AgentGroupTotals.NonACDCount++;
                    }

                    m_AgentGroupTotals.NonACDDuration += duration;
                    break;
                case AgentStates.HeldPersonal:
                    if (pegCount)
                    {
                        m_AgentGroupTotals.HoldNonACDCount++;
                    }

                    m_AgentGroupTotals.HoldNonACDDuration += duration;
                    break;
                case AgentStates.OutGoing:
                    if (pegCount)
                    {
                        m_AgentGroupTotals.OutCount++;
                    }

                    m_AgentGroupTotals.OutDuration += duration;
                    break;
                case AgentStates.HeldOut:
                    if (pegCount)
                    {
                        m_AgentGroupTotals.HoldOutCount++;
                    }

                    m_AgentGroupTotals.HoldOutDuration += duration;
                    break;
                case AgentStates.DND:
                    if (pegCount)
                    {
                        m_AgentGroupTotals.DNDCount++;
                    }
                    m_AgentGroupTotals.DNDDuration += duration;
                    break;
                case AgentStates.MakingBusy:
                    if (pegCount)
                    {
                        m_AgentGroupTotals.MkBCount++;
                    }
                    m_AgentGroupTotals.MkBDuration += duration;
                    break;
                case AgentStates.WorkTime:
                    m_AgentGroupTotals.WkTDuration += duration;
                    break;
                case AgentStates.Error:
                case AgentStates.Unknown:
                    {
                        // Error and Unknown durations are set to 0 through the ref parameter, so
                        // they add nothing to ShiftDuration.
                        duration = 0;
                    }
                    break;
            }
        }

        /// <summary>
        /// Pegs the state the MCC agent is entering. MakingBusy is not counted for an overloaded
        /// make-busy code, and states not listed are not counted.
        /// </summary>
        private void CreditNewAgentState(MCCAgent agent)
        {
            AgentStates state = agent.GetOverridingState();
            switch (state)
            {
                case AgentStates.Talking:
                    m_AgentGroupTotals.ACDCount++;
                    break;
                case AgentStates.Held:
                    m_AgentGroupTotals.HoldACDCount++;
                    break;
                case AgentStates.DND:
                    m_AgentGroupTotals.DNDCount++;
                    break;
                case AgentStates.MakingBusy:
                    if (!agent.MKBCode.IsOverloadedCode)
                    {
                        m_AgentGroupTotals.MkBCount++;
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs only when the totals are Dirty and does not clear that flag. Only the work,
        /// make-busy, DND and shift durations are rebuilt; other totals keep their values.
        /// </summary>
        public void RecalculateAllGroupDurations()
        {
            if (m_AgentGroupTotals.Dirty)
            {
                m_AgentGroupTotals.WkTDuration = 0;
                m_AgentGroupTotals.MkBDuration = 0;
                m_AgentGroupTotals.DNDDuration = 0;
                m_AgentGroupTotals.ShiftDuration = 0;

                Dictionary<string, Employee> policyBasedEmployees = new Dictionary<string, Employee>();

                //Add ACD agents first
                foreach (Agent agent in Agents.Values)
                {
                    // Agents without an Employee are summed directly. Agents with one are gathered
                    // by Employee.ID, so an employee reached through several agents is handled
                    // once.
                    if (agent.Employee == null) //this is an ACD agent and we just add it
                    {
                        m_AgentGroupTotals.WkTDuration += agent.shifts.ShiftDayTotals.WTDuration;
                        m_AgentGroupTotals.MkBDuration += agent.shifts.ShiftDayTotals.MKBDuration;
                        m_AgentGroupTotals.DNDDuration += agent.shifts.ShiftDayTotals.DNDDuration;
                        m_AgentGroupTotals.ShiftDuration += agent.shifts.ShiftDayTotals.ShiftDuration;
                    }
                    else
                    {
                        if (!policyBasedEmployees.ContainsKey(agent.Employee.ID))
                        {
                            policyBasedEmployees.Add(agent.Employee.ID, agent.Employee);
                        }
                    }
                }

                //then the employees
                int employeeWTDuration = 0;
                int employeeDNDDuration = 0;
                int employeeMKBDuration = 0;
                int employeeShiftDuration = 0;

                List<Agent> policyAgentList = new List<Agent>();
                List<Agent> voiceAgentList = new List<Agent>();
                // Each employee adds the largest value of each duration across all of their media
                // agents, not the sum. Example: chat shift 3600 and voice shift 3400 add 3600. The
                // agents come from the Employee's own collections, not only from this group.
                foreach (Employee employee in policyBasedEmployees.Values)
                {
                    // The per-employee maxima and the agent lists are reset for each employee, so
                    // values never carry over from one employee to the next.
                    employeeWTDuration = 0;
                    employeeDNDDuration = 0;
                    employeeMKBDuration = 0;
                    employeeShiftDuration = 0;
                    policyAgentList.Clear();
                    voiceAgentList.Clear();

                    //get all the agents grouped by media
                    if (employee.ChatAgents != null)
                    {
                        policyAgentList.AddRange(employee.ChatAgents.Values);
                    }
                    if (employee.EmailAgents != null)
                    {
                        policyAgentList.AddRange(employee.EmailAgents.Values);
                    }
                    if (employee.OpenMediaAgents != null)
                    {
                        policyAgentList.AddRange(employee.OpenMediaAgents.Values);
                    }
                    if (employee.SMSAgents != null)
                    {
                        policyAgentList.AddRange(employee.SMSAgents.Values);
                    }
                    if (employee.VoiceAgents != null)
                    {
                        voiceAgentList.AddRange(employee.VoiceAgents.Values);
                    }

                    // Chat, email, open-media and SMS agents are read through MCCShiftStats, and
                    // only the MCCAgent entries are used.
                    foreach (MCCAgent agent in policyAgentList.OfType<MCCAgent>())
                    {
                        if (agent != null)
                        {
                            var agentStatistics = agent.MCCShiftStats;
                            if (agentStatistics != null && agentStatistics.ShiftDayTotals != null)
                            {
                                employeeWTDuration = System.Math.Max(agentStatistics.ShiftDayTotals.WTDuration, employeeWTDuration);
                                employeeMKBDuration = System.Math.Max(agentStatistics.ShiftDayTotals.MKBDuration, employeeMKBDuration);
                                employeeDNDDuration = System.Math.Max(agentStatistics.ShiftDayTotals.DNDDuration, employeeDNDDuration);
                                employeeShiftDuration = System.Math.Max(agentStatistics.ShiftDayTotals.ShiftDuration, employeeShiftDuration);
                            }
                        }
                    }

                    // Voice agents are read through ShiftStats, and only the VoiceAgent entries
                    // are used.
                    foreach (VoiceAgent agent in voiceAgentList.OfType<VoiceAgent>())
                    {
                        if (agent != null)
                        {
                            var agentStatistics = agent.ShiftStats;
                            if (agentStatistics != null && agentStatistics.ShiftDayTotals != null)
                            {
                                employeeWTDuration = System.Math.Max(agentStatistics.ShiftDayTotals.WTDuration, employeeWTDuration);
                                employeeMKBDuration = System.Math.Max(agentStatistics.ShiftDayTotals.MKBDuration, employeeMKBDuration);
                                employeeDNDDuration = System.Math.Max(agentStatistics.ShiftDayTotals.DNDDuration, employeeDNDDuration);
                                employeeShiftDuration = System.Math.Max(agentStatistics.ShiftDayTotals.ShiftDuration, employeeShiftDuration);
                            }
                        }
                    }

                    //then add the employee duration
                    m_AgentGroupTotals.WkTDuration += employeeWTDuration;
                    m_AgentGroupTotals.MkBDuration += employeeMKBDuration;
                    m_AgentGroupTotals.DNDDuration += employeeDNDDuration;
                    m_AgentGroupTotals.ShiftDuration += employeeShiftDuration;
                }
            }
        }

        /// <summary>
        /// Adds the duration to Occupancy only for states that AgentStateHelper treats as queue
        /// occupancy; it uses the duration before any zeroing for Error or Unknown.
        /// </summary>
        private void CreditQueueOccupancy(AgentStates lastCreditedState, int duration)
        {
            if (AgentStateHelper.IsQueueOccupancyState(lastCreditedState))
            {
                m_AgentGroupTotals.Occupancy += duration;
            }
        }

        #endregion
    }

}
