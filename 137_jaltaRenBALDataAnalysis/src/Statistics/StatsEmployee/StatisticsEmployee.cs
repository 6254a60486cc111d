/*
 * An employee device extended with real-time statistics. It holds three adherence data objects
 * that receive adherence change events. Records are split by type: SMDR records go to interval
 * data, while ACD records are only logged. Conversation events go to an agent through GetAgent,
 * which resolves only offboard media, to the first SIP agent, so events on any other media reach
 * no agent. Presence updates are handled before any agent lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Engine;
using System.Diagnostics;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee
{
    public class StatisticsEmployee : jaltaRen.BAL.DataAnalysis.Devices.Employee
    {
        #region Stats
        /// <summary>
        /// Created once in the constructor and exposed read-only; ResetAdherenceStats clears them
        /// in place instead of replacing them.
        /// </summary>
        protected StatisticsEmployeeAdherenceData m_EmployeeAdherence;
        protected StatisticsActualEventAdherenceData m_actualEventAdherence;
        protected StatisticsOutOfAdherenceData m_outOfAdherence;
        #endregion

        public StatisticsEmployee(Guid pKey, jaltaRen.BAL.DataAnalysis.Devices.MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr)
            : base(pKey, mediaServer, iD, name, deviceMgr)
        {
            m_EmployeeAdherence = new StatisticsEmployeeAdherenceData();
            m_actualEventAdherence = new StatisticsActualEventAdherenceData();
            m_outOfAdherence = new StatisticsOutOfAdherenceData();
        }

        public StatisticsEmployeeAdherenceData EmployeeAdherence
        {
            get { return m_EmployeeAdherence; }
        }

        public StatisticsActualEventAdherenceData ActualEventAdherence
        {
            get { return m_actualEventAdherence; }
        }

        public StatisticsOutOfAdherenceData OutOfAdherence
        {
            get { return m_outOfAdherence; }
        }

        /// <summary>
        /// Are any of our SubEmployees Ringing, meaning we are idle on every Media
        /// if no subemployee is ringing we can assume we are idle and have no calls.
        /// Used to check rtt timtimer status for pending ringing.
        /// </summary>
        public bool IsRingingOnAnyMedia
        {
            get
            {
                // Stops at the first collection with a ringing logged-in agent, checked in the
                // order voice, SIP, chat, email, open media, SMS.
                return this.IsRinging(this.VoiceAgents.Values) ||
                    this.IsRinging(this.SIPAgents.Values) ||
                    this.IsRinging(this.ChatAgents.Values) ||
                    this.IsRinging(this.EmailAgents.Values) ||
                    this.IsRinging(this.OpenMediaAgents.Values) ||
                    this.IsRinging(this.SMSAgents.Values);
            }
        }

        public void SetAllAgentsNowDirty()
        {
            this.SetAgentNowDirty(this.VoiceAgents.Values);
            this.SetAgentNowDirty(this.SIPAgents.Values);
            this.SetAgentNowDirty(this.ChatAgents.Values);
            this.SetAgentNowDirty(this.EmailAgents.Values);
            this.SetAgentNowDirty(this.OpenMediaAgents.Values);
            this.SetAgentNowDirty(this.SMSAgents.Values);
        }

        /// <summary>
        /// True only when the event's media resolves to a logged-in ConvAgent and the event's line
        /// has the same LineKey as that agent's worktimer line; any missing agent or line gives
        /// false.
        /// </summary>
        public bool IsWorktimerForMedia(ConvEvent cEvent)
        {
            Agents.ConvAgent agent = this.GetAgent(cEvent.Media) as Agents.ConvAgent;
            if (agent != null && agent.LoggedIn)
            {
                Agents.AgnLineInfo agnline = agent.GetLineForEvent(cEvent);
                Agents.AgnLineInfo worktimerLine = agent.GetWorktimerLine();
                if (worktimerLine != null && agnline != null)
                {
                    if (worktimerLine.LineKey == agnline.LineKey)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The base must accept the record first. An unknown record type is logged as an error but
        /// still returns true.
        /// </summary>
        public override bool CreditDevice(IRecord record)
        {
            if (!base.CreditDevice(record))
                return false;

            if (RecordHelper.IsACD(record))
                this.CreditACD(record as IACDRecord);
            else if (RecordHelper.IsSMDR(record))
                this.CreditSMDR(record);
            else
                Logger.Log(Level.Error, "Unknown Record Type: " + record.RecordType.ToString());
            return true;
        }

        public override void ResetAdherenceStats()
        {
            if (this.m_EmployeeAdherence != null)
            {
                this.m_EmployeeAdherence.Reset();
            }
            if (this.m_outOfAdherence != null)
            {
                this.m_outOfAdherence.Reset();
            }
            if (this.m_actualEventAdherence != null)
            {
                this.m_actualEventAdherence.Reset();
            }
        }

        public override void CreditEmployeeAdherenceChanged(Adherence.EmployeeAdherenceChangedEventArg employeeAdherenceChangedEventArg)
        {
            this.EmployeeAdherence.Credit(employeeAdherenceChangedEventArg);
            // The level check avoids building the log arguments, including the ACDState string,
            // when debug logging is off.
            if (Logger.ShouldLog(Level.Debug))
            {
                Logger.Log(Level.Debug, new Token(typeof(Adherence.AdherenceEngine)), "Employee adherence credited: {0}, {1}, {2}",
                           employeeAdherenceChangedEventArg.TimeEventActualStart,
                           employeeAdherenceChangedEventArg.EmployeeID, employeeAdherenceChangedEventArg.ACDState.ToString());
            }
        }

        public override void CreditActualEventAdherence(Adherence.ActualTimeEventRecordChangedEventArg actualTimeEventRecordChangedEventArg)
        {
            this.ActualEventAdherence.Credit(actualTimeEventRecordChangedEventArg);
        }

        public override void CreditOutOfAdherence(Adherence.OutOfAdherenceRecordChangedEventArg outOfAdherenceRecordChangedEventArg)
        {
            this.OutOfAdherence.Credit(outOfAdherenceRecordChangedEventArg);
        }

        /// <summary>
        /// Resets only the out-of-adherence delta; the employee adherence and actual event data are
        /// untouched.
        /// </summary>
        public override void ResetOutOfAdherence()
        {
            this.OutOfAdherence.ResetDelta();
        }

        /// <summary>
        /// Blocks until the out-of-adherence delta write finishes and suspends further delta
        /// writes. Because the timing check sits in finally, a wait longer than 1500 ms is logged
        /// as an error even if the wait throws.
        /// </summary>
        public override void WaitOnTemporaryStats()
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            try
            {
                this.OutOfAdherence.WaitOnDeltaWriteAndSuspendDeltaWrites();
            }
            finally
            {
                if (stopwatch.ElapsedMilliseconds > 1500)
                {
                    Logger.Log(Level.Error, "WaitOnTemporaryStats() took {0} for employee {1}", stopwatch.Elapsed, this.ID);
                }
            }
        }

        /// <summary>
        /// Uses the employee's own media server when set, else the event's media. Both flags are
        /// cleared first, so with no agent the caller gets false and two false flags.
        /// </summary>
        public override bool EventAffectsMe(ConvEvent cEvent, ref bool joinConv, ref bool leaveConv)
        {
            jaltaRen.BAL.DataAnalysis.Devices.Agent _agent = GetAgent(this.MediaServer != null ? this.MediaServer: cEvent.Media);
            bool bRetVal = false;

            joinConv = false;
            leaveConv = false;

            if (_agent != null)
            {
                bRetVal = _agent.EventAffectsMe(cEvent, ref joinConv, ref leaveConv);
            }
            return bRetVal;
        }

        public override void CreditConvEvent(ConvEvent cEvent)
        {
            // Presence updates go to HandlePresenceEvent and never reach an agent.
            if (cEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.PresenceUpdate)
            {
                HandlePresenceEvent(cEvent);
                return;
            }

            // Unlike EventAffectsMe, this resolves the agent from the event's media only.
            jaltaRen.BAL.DataAnalysis.Devices.Agent _agent = GetAgent(cEvent.Media);
            if (_agent != null)
            {
                _agent.CreditConvEvent(cEvent);
            }
        }

        /// <summary>
        /// Does nothing unless the event's media resolves to a ConvAgent.
        /// </summary>
        public void AddCallingDevice(ConvEvent cEvent, string pkey, string deviceId)
        {
            Agents.ConvAgent _convagent = GetAgent(cEvent.Media) as Agents.ConvAgent;
            if (_convagent != null)
            {
                _convagent.AddCallingDevice(cEvent, pkey, deviceId);
            }
        }

        /// <summary>
        /// Same rule as AddCallingDevice: a no-op unless a ConvAgent is found.
        /// </summary>
        public void AddCalledDevice(ConvEvent cEvent, string pkey, string deviceId)
        {
            Agents.ConvAgent _convagent = GetAgent(cEvent.Media) as Agents.ConvAgent;
            if (_convagent != null)
            {
                _convagent.AddCalledDevice(cEvent, pkey, deviceId);
            }
        }

        /// <summary>
        /// The agent is asked only when the base finds no transfer. If the base returns true, the
        /// out values are the base's; if no agent is found, they stay as the base set them.
        /// </summary>
        public override bool CheckCallIsTransferred(ConvEvent cEvent, out string callid, out jaltaRen.BAL.DataAnalysis.Devices.Device source)
        {
            bool bRetVal = false;
            bool b2 = base.CheckCallIsTransferred(cEvent, out callid, out source);
            if (!b2)
            {
                jaltaRen.BAL.DataAnalysis.Devices.Agent _agent = GetAgent(this.MediaServer != null ? this.MediaServer : cEvent.Media);
                if (_agent != null)
                {
                    bRetVal = _agent.CheckCallIsTransferred(cEvent, out callid, out source);
                }
            }
            return b2 || bRetVal;
        }

        /// <summary>
        /// Only offboard media resolve to an agent, the first SIP agent; any other or null media yields
        /// null, so callers must handle a missing agent.
        /// </summary>
        public jaltaRen.BAL.DataAnalysis.Devices.Agent GetAgent(jaltaRen.BAL.DataAnalysis.Devices.MediaServer media)
        {
            jaltaRen.BAL.DataAnalysis.Devices.Agent _agent = null;
            if ((media != null) && media.NodeType.IsOffboardMedia())
            {
                // Returns null when there are no SIP agents; which one counts as first follows the
                // dictionary's enumeration order.
                _agent = this.SIPAgents.Values.FirstOrDefault();
            }
            return _agent;
        }

        public void UpdateInboxItem(ConvEvent cEvent)
        {
            // A no-op unless a ConvAgent with an inbox is found.
            jaltaRen.BAL.DataAnalysis.Statistics.Agents.ConvAgent agent = this.GetAgent(cEvent.Media) as jaltaRen.BAL.DataAnalysis.Statistics.Agents.ConvAgent;
            if ((agent != null) && (agent.Inbox != null))
            {
                agent.Inbox.UpdateInboxItem(agent.GetLineForEvent(cEvent), cEvent);
            }
        }

        /// <summary>
        /// ACD records are accepted but only logged at debug level.
        /// </summary>
        private void CreditACD(IACDRecord record)
        {
            if (Logger.ShouldLog(Level.Debug))
            {
                Logger.Log(Level.Debug, "Employee {0} received record {1}, not used.", this, record);
            }
        }

        private void CreditSMDR(IRecord record)
        {
            this.IntervalData.CreditInterval(record);
        }

        /// <summary>
        /// Only logged-in agents count, in either RingingSource or RingingDestination state.
        /// </summary>
        private bool IsRinging(IEnumerable<jaltaRen.BAL.DataAnalysis.Devices.Agent> agents)
        {
            foreach (jaltaRen.BAL.DataAnalysis.Devices.Agent myAgn in agents)
            {
                if (myAgn.LoggedIn)
                {
                    AgentStates eTemp = myAgn.GetOverridingState();
                    if ((eTemp == AgentStates.RingingDestination) || (eTemp == AgentStates.RingingSource))
                    {
                        // Only need to be ringing on one media
                        return true;
                    }
                }
            }
            return false;
        }

        private void SetAgentNowDirty(IEnumerable<jaltaRen.BAL.DataAnalysis.Devices.Agent> agents)
        {
            foreach (jaltaRen.BAL.DataAnalysis.Devices.Agent myAgn in agents)
            {
            }
        }
    }
}
