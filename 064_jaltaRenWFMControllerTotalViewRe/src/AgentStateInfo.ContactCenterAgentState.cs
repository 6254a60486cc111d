/*
 * Builds one agent's status record as pipe-separated text ending in a comma. AgentStatusChangeMsg
 * and AgentStatusDownloadMsg append these records after their own headers, and the change message
 * also reads EventStartedAt to choose its header time.
 */
using System;
using jaltaRen.Realtime;
using ContactCenterMgmt = jaltaRen.Framework.ContactCenterManagement;

namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
    public class AgentStateInfo
    {

        Guid m_Pkey;
        string m_AgentReporting;
        AgentStateData m_Data;
        DateTime m_EventStartedAt;
        ContactCenterMgmt.AgentState m_AgentState;

        public DateTime EventStartedAt
        {
            get { return m_EventStartedAt; }
        }

        public AgentStateInfo(Guid pkey, string agentReporting, AgentStateData data, DateTime eventStartedAt, ContactCenterMgmt.AgentState agentState)
        {
            m_Pkey = pkey;
            m_AgentReporting = agentReporting;
            m_Data = data;
            m_EventStartedAt = eventStartedAt;
            m_AgentState = agentState;
        }

        /// <summary>
        /// Writes "reporting|state|HHmmss|MMddyyyy|NodeFamily,". With no data the state is 0 and
        /// the time is now; for example, agent 1001 in state 3, started 14:05:09 UTC on 7 March
        /// 2024, gives "1001|3|140509|03072024|" followed by the NodeFamily value and a comma.
        /// NodeFamily is read even when data is null, so the agent state must be non-null.
        /// </summary>
        public string Serialize()
        {
            int eventType = 0;
            DateTime timestamp = System.DateTime.Now.ToUniversalTime();
            if (m_Data != null)
            {
                eventType = m_Data.State;
                timestamp = m_EventStartedAt.ToUniversalTime();
            }

            string s = string.Format("{0}|{1}|{2}|{3}|{4},",
                m_AgentReporting,
                eventType.ToString(),
                timestamp.ToString("HHmmss"),
                timestamp.ToString("MMddyyyy"),
                m_AgentState.NodeFamily
                );

            return s;

        }

    }
}
