/*
 * Carries one agent state change from the realtime client. It adds the caller's context to what
 * the base event args build from AgentStateData: the reporting number, the media node key and ID,
 * a code string, the time offset to the PBX, and the agent's previous available and event states.
 * Each extra value is set once in the constructor and exposed only through a getter, so consumers
 * see a fixed snapshot.
 */
using System;
using jaltaRen.RTClient;
using jaltaRen.Realtime;

namespace jaltaRen.WFM.Controller.Common
{
    public class ExtendedAgentStateChangedEventArgs : AgentStateChangedEventArgs
    {
        private string m_AgentReporting;
        private Guid m_MediaNodePKey;
        private int m_MediaNodeID;
        private string m_MKB_RC;
        private TimeSpan m_TimeDifferenceWithPBX;
        private sbyte m_PreviousAvailableState;
        private sbyte m_PreviousEventState;

        public string AgentReporting
        {
            get { return m_AgentReporting; }
        }

        public Guid MediaNodePKey
        {
            get { return m_MediaNodePKey; }
        }

        public int MediaNodeID
        {
            get { return m_MediaNodeID; }
        }

        public string MKB_RC
        {
            get { return m_MKB_RC; }
        }

        public TimeSpan TimeDifferenceWithPBX
        {
            get { return m_TimeDifferenceWithPBX; }
        }

        public sbyte PreviousAvailableState
        {
            get { return m_PreviousAvailableState; }
        }

        public sbyte PreviousEventState
        {
            get { return m_PreviousEventState; }
        }

        /// <summary>
        /// The parameter MediaNodeID shadows the property of the same name, so the assignment below
        /// stores the argument. mkbCode is the second parameter here but is assigned last.
        /// </summary>
        public ExtendedAgentStateChangedEventArgs(AgentStateData stats, string mkbCode, string agentReporting, Guid mediaNodePKey, int MediaNodeID, TimeSpan timeDifference, sbyte previousAvailableState, sbyte previousEventState)
            : base(stats)
        {
            m_AgentReporting = agentReporting;
            m_MediaNodePKey = mediaNodePKey;
            m_MediaNodeID = MediaNodeID;
            m_TimeDifferenceWithPBX = timeDifference;
            m_PreviousAvailableState = previousAvailableState;
            m_PreviousEventState = previousEventState;
            m_MKB_RC = mkbCode;
        }
    }
}
