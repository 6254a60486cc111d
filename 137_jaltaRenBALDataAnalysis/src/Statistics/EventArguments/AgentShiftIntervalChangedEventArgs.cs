/*
 * Event data for one state credit to an agent's shift interval: the state credited, its duration,
 * and whether it counted as a peg. Agent, interval, state and duration are fixed at construction.
 * Only the by-queue ACD peg flag can change afterwards.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.BAL.DataAnalysis.Statistics.EventArguments
{
    public class AgentShiftIntervalChangedEventArgs : EventArgs
    {
        private readonly Agent m_Agent;
        public Agent Agent
        {
            get { return m_Agent; }
        }

        private readonly IntervalData m_Interval;
        public IntervalData Interval
        {
            get { return m_Interval; }
        }

        private readonly AgentStates m_StateCredited;
        public AgentStates StateCredited
        {
            get { return m_StateCredited; }
        }

        private bool m_StatePegCount;
        public bool StatePegCount
        {
            get { return m_StatePegCount; }
        }

        /// <summary>
        /// Starts true, so the ACD peg is counted by queue unless a handler calls
        /// SetStatePegACDCountByQueue(false).
        /// </summary>
        private bool m_StatePegACDCountByQueue = true;
        public bool StatePegACDCountByQueue
        {
            get { return m_StatePegACDCountByQueue; }
        }

        /// <summary>
        /// The only mutator; it lets a handler switch off by-queue ACD pegging on the shared
        /// argument object.
        /// </summary>
        public void SetStatePegACDCountByQueue(bool value)
        {
            m_StatePegACDCountByQueue = value;
        }

        private readonly int m_StateDuration;
        public int StateDuration
        {
            get { return m_StateDuration; }
        }

        public AgentShiftIntervalChangedEventArgs(Agent agent, IntervalData interval, AgentStates stateCredited, bool statePegCount, int stateDuration)
        {
            m_Agent = agent;
            m_Interval = interval;
            m_StateCredited = stateCredited;
            m_StatePegCount = statePegCount;
            m_StateDuration = stateDuration;
        }
    }
}
