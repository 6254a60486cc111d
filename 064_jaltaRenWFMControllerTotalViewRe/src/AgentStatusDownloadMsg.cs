/*
 * Batches agent status records into one AGTSTATS message. Callers add states and serialize, and
 * they can clear the list to reuse the same instance.
 */
using System.Collections.Generic;

namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
    public class AgentStatusDownloadMsg : MsgHeader
    {

        List<AgentStateInfo> m_AgentStates;

        public AgentStatusDownloadMsg()
        {
            MsgType = MsgTypes.AgtStats;
            m_AgentStates = new List<AgentStateInfo>();
        }

        public void AddAgentState(AgentStateInfo agentState)
        {
            m_AgentStates.Add(agentState);
        }

        public void Clear()
        {
            m_AgentStates.Clear();
        }

        public override string Serialize()
        {
            // The count is set again on every call, so the header matches the records appended
            // below. An empty list gives "UT|AGTSTATS|0|".
            RecordCount = m_AgentStates.Count;

            string serializedMsg = base.Serialize();

            foreach (AgentStateInfo agentState in m_AgentStates)
            {
                serializedMsg += agentState.Serialize();
            }
            return serializedMsg;
        }



    }
}
