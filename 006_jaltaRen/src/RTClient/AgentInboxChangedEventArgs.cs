/*
 * Exposes the realtime state data held by the base monitor arguments as agent inbox data when an
 * agent inbox changes.
 */
using jaltaRen.Realtime;

namespace jaltaRen.RTClient
{
    public class AgentInboxChangedEventArgs : MonitorEventArgs
    {
        public AgentInboxChangedEventArgs(BaseStateData stats)
            : base(stats)
        {
        }

        public Interfaces.IAgentInboxData Stats
        {
            get
            {
                // The as-cast gives null, not an exception, when the stored data does not
                // implement the inbox interface.
                var stats = m_data as Interfaces.IAgentInboxData;
                return stats;
            }
        }
    }
}
