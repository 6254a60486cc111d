/*
 * Works out an employee's current state from the states of its agents on six media: voice, SIP,
 * email, open media, chat and SMS. The agent whose state wins under
 * AgentStateHelper.IsOverridingState becomes the overriding agent, and the employee's state
 * follows that agent. CreditState is called for each agent state change. It either adopts the
 * incoming agent or, when the overriding agent drops to a weaker state, rescans every agent
 * through GetOverriding to pick a new winner. Each credited agent is listed once in the delta
 * until ResetDelta clears it. Make-busy and DND codes and notes come from the overriding agent,
 * not from the employee device.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Realtime;
using Agent = jaltaRen.BAL.DataAnalysis.Devices.Agent;
using jaltaRen.BAL.DataAnalysis.Devices;
using Employee = jaltaRen.BAL.DataAnalysis.Devices.Employee;

namespace jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee
{
    public class EmployeeNow : DeviceNowData
    {
        /// <summary>
        /// Agents credited since the last ResetDelta; the Contains check in CreditState keeps each
        /// agent in it at most once.
        /// </summary>
        private readonly IList<Agent> m_AgentDelta;
        /// <summary>
        /// Null until an agent is first adopted in CreditState.
        /// </summary>
        private Agent m_OverridingAgent;

        /// <summary>
        /// The setter marks the data dirty even when the same agent is assigned again.
        /// </summary>
        public Agent OverridingAgent
        {
            get { return this.m_OverridingAgent; }
            set
            {
                this.m_OverridingAgent = value;
                this.Dirty = true;
            }
        }

        /// <summary>
        /// Reads through the overriding agent and its media server with no null check, so an
        /// overriding agent must be set before this is read.
        /// </summary>
        public NodeTypes OverridingAgentNodeFamily
        {
            get
            {
                return this.m_OverridingAgent.MediaServer.NodeType;
            }
        }

        public IList<Agent> Delta
        {
            get { return this.m_AgentDelta; }
        }

        /// <summary>
        /// Picks at most one agent per media collection, each collection starting again from
        /// Unknown. currentAgent is not cleared between collections, so after the first agent is
        /// found, a later collection adds an agent only when that agent's state overrides Unknown.
        /// </summary>
        public IList<Agent> SnapShot
        {
            get
            {
                IList<Agent> snapshot = new List<Agent>();
                AgentStates currentState = AgentStates.Unknown;
                Agent currentAgent = null;

                // A direct cast: the constructor only accepts an Employee, so Device is expected
                // to be one.
                Employee container = (Employee)this.Device;

                if (this.GetOverriding(container.VoiceAgents, ref currentAgent, ref currentState))
                    snapshot.Add(currentAgent);

                currentState = AgentStates.Unknown;
                if (this.GetOverriding(container.SIPAgents, ref currentAgent, ref currentState))
                    snapshot.Add(currentAgent);

                currentState = AgentStates.Unknown;
                if (this.GetOverriding(container.EmailAgents, ref currentAgent, ref currentState))
                    snapshot.Add(currentAgent);

                currentState = AgentStates.Unknown;
                if (this.GetOverriding(container.OpenMediaAgents, ref currentAgent, ref currentState))
                    snapshot.Add(currentAgent);

                currentState = AgentStates.Unknown;
                if (this.GetOverriding(container.ChatAgents, ref currentAgent, ref currentState))
                    snapshot.Add(currentAgent);

                currentState = AgentStates.Unknown;
                if (this.GetOverriding(container.SMSAgents, ref currentAgent, ref currentState))
                    snapshot.Add(currentAgent);

                return snapshot;
            }
        }

        public EmployeeNow(Employee employee)
            : base(employee, DataTypes.EmployeeNow)
        {
            m_AgentDelta = new List<Agent>();
        }

        /// <summary>
        /// If the new state overrides the employee's EventState, the agent takes over. If the
        /// overriding agent itself moves to a weaker state, all agents are rescanned. Any other
        /// agent moving to a weaker state leaves the employee's state as it is and is only recorded
        /// in the delta.
        /// </summary>
        public void CreditState(Agent agent, AgentStates state, DateTime time)
        {
            if (AgentStateHelper.IsOverridingState(this.EventState, state))
            {
                // set overriding Agent and overriding State
                this.OverridingAgent = agent;
                this.CreditState(state, time, AgentStates.Unknown);
            }
            else if (agent == this.m_OverridingAgent)
            {
                // The rescan starts from the incoming state with the current overriding agent as
                // holder. Because that holder is non-null, another agent wins only when its state
                // overrides the state held so far. The state carries across all six collections,
                // so the result is the strongest across every media.
                AgentStates newState = state;
                Agent newAgent = this.OverridingAgent;

                Employee container = this.Device as Employee;
                bool bFoundExistingState = false;

                if (this.GetOverriding(container.VoiceAgents, ref newAgent, ref newState))
                    bFoundExistingState = true;
                if (this.GetOverriding(container.SIPAgents, ref newAgent, ref newState))
                    bFoundExistingState = true;
                if (this.GetOverriding(container.EmailAgents, ref newAgent, ref newState))
                    bFoundExistingState = true;
                if (this.GetOverriding(container.OpenMediaAgents, ref newAgent, ref newState))
                    bFoundExistingState = true;
                if (this.GetOverriding(container.ChatAgents, ref newAgent, ref newState))
                    bFoundExistingState = true;
                if (this.GetOverriding(container.SMSAgents, ref newAgent, ref newState))
                    bFoundExistingState = true;

                // True when some agent was chosen in at least one collection; otherwise the
                // credited agent stays overriding and the employee takes its new state.
                if (bFoundExistingState)
                {
                    // An agent is already overriding the one we are crediting
                    this.OverridingAgent = newAgent;
                    this.CreditState(newState, time, AgentStates.Unknown);

                    // When a different agent takes over, the employee's event start is copied from
                    // that agent's AgentNow, so the elapsed time runs from when that agent entered
                    // its state rather than from this credit.
                    if (this.OverridingAgent != agent && this.OverridingAgent != null)
                    {
                        AgentNowData myAgentDataNow = this.OverridingAgent.AgentNow;
                        if (myAgentDataNow != null)
                        {
                            // Start > 00:00 aging for agents that hold device switches states 
                            if (myAgentDataNow.EventStartedAt != this.EventStartedAt)
                            {
                                this.EventStartedAt = myAgentDataNow.EventStartedAt;
                            }
                        }
                    }
                }
                else
                {
                    this.CreditState(state, time, AgentStates.Unknown);
                }
            }

            // Runs on every path, including when the employee state was not touched.
            if (!this.m_AgentDelta.Contains(agent))
            {
                this.m_AgentDelta.Add(agent);
                this.Dirty = true;
            }
        }

        public void ResetDelta()
        {
            this.m_AgentDelta.Clear();
        }

        /// <summary>
        /// After the base restore, the make-busy and DND codes are re-derived; through the
        /// overrides below they come from the overriding agent.
        /// </summary>
        override public void RecoverState(IDeviceNowData data)
        {
            base.RecoverState(data);

            this.RefreshMkbCode();
            this.RefreshDNDCode();
        }

        /// <summary>
        /// An agent replaces the held pair when its overriding state overrides the held state, or
        /// when no agent is held yet. Returns true if any replacement happened. For example,
        /// starting from Unknown and null, the first agent is always taken. An empty dictionary
        /// returns false and leaves both ref values unchanged.
        /// </summary>
        protected bool GetOverriding(Dictionary<string, Agent> list, ref Agent currentAgent, ref AgentStates currentState)
        {
            bool bRetVal = false;
            foreach (Agent agn in list.Values)
            {
                AgentStates newState = agn.GetOverridingState();
                if (AgentStateHelper.IsOverridingState(currentState, newState) == true)
                {
                    currentState = newState;
                    currentAgent = agn;

                    bRetVal = true;
                }
                else if(currentAgent == null)
                {
                    currentState = newState;
                    currentAgent = agn;
                    bRetVal = true;
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Falls back to the base idle time when Device is not an Employee.
        /// </summary>
        protected override DateTime GetLastACDIdleTime(DateTime time)
        {
            Employee container = this.Device as Employee ;
            if (container == null)
                return base.GetLastACDIdleTime(time);

            return container.GetLastACDIdleTime(time);
        }

        /// <summary>
        /// False when there is no overriding agent or it has no media server.
        /// </summary>
        protected override bool DoesMkbDndStartOnlyAfterCallIsOver()
        {
            bool doesMkbDndStartOnlyAfterCallIsOver = false;
            Agent overridingAgent = this.OverridingAgent;
            if (overridingAgent != null)
            {   
                MediaServer overridingMedia = overridingAgent.MediaServer;
                if (overridingMedia != null)
                {
                    doesMkbDndStartOnlyAfterCallIsOver = overridingMedia.DoesMkbDndStartOnlyAfterCallIsOver;                   
                }
            }
            return doesMkbDndStartOnlyAfterCallIsOver;
        }

        /// <summary>
        /// The device argument is ignored here and in the two DND overrides; the overriding agent
        /// is passed to the base instead.
        /// </summary>
        protected override MKBCode GetMkBusyCode(Device device, out DateTime makeBusyStart)
        {
            return base.GetMkBusyCode(this.OverridingAgent, out makeBusyStart);
        }

        protected override DNDCode GetDNDCode(Device device, out DateTime dndStart)
        {
            return base.GetDNDCode(this.OverridingAgent, out dndStart);
        }

        protected override string GetDNDNotes(Device device)
        {
            return base.GetDNDNotes(this.OverridingAgent);
        }
    }
}
