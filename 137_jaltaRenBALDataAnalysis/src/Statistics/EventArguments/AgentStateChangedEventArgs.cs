/*
 * Event data for an agent state change at a given time. Unlike the time and agent, the Peg flag
 * stays writable after construction.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.BAL.DataAnalysis.Statistics.EventArguments
{
    public class AgentStateChangedEventArgs : EventArgs
    {
        private readonly DateTime m_CurrentTime;
        public DateTime CurrentTime
        {
            get { return m_CurrentTime; }
        }

        private readonly Agent m_Agent;
        public Agent Agent
        {
            get { return m_Agent; }
        }

        public bool Peg { get; set; }

        /// <summary>
        /// The two-argument form chains to the main constructor with Peg set to false.
        /// </summary>
        public AgentStateChangedEventArgs(DateTime currentTime, Agent agent)
            : this(currentTime, agent, false)
        {
        }

        // Use AgentPegged to tell state manager that this event caused the state to peg.
        public AgentStateChangedEventArgs(DateTime currentTime, Agent agent, bool peg)
        {
            m_CurrentTime = currentTime;
            m_Agent = agent;
            Peg = peg;
        }
    }
}
