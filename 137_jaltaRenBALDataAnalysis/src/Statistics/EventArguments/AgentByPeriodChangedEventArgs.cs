/*
 * Immutable event data for a by-period change: an agent, one VoiceAgentInterval of its statistics
 * and the time of the change. The constructor sets all three once and they are exposed read-only.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;

namespace jaltaRen.BAL.DataAnalysis.Statistics.EventArguments
{
    public class AgentByPeriodChangedEventArgs : EventArgs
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

        private readonly VoiceAgentInterval m_Data;
        public VoiceAgentInterval Data
        {
            get { return m_Data; }
        }

        /// <summary>
        /// No argument is checked for null; values are stored as given.
        /// </summary>
        public AgentByPeriodChangedEventArgs(DateTime currentTime, Agent agent, VoiceAgentInterval data)
        {
            m_CurrentTime = currentTime;
            m_Agent = agent;
            m_Data = data;
        }
    }
}
