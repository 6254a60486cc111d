/*
 * Exposes the base state data as port state for a port change event; Stats is null when the data
 * is of another type.
 */
using jaltaRen.Realtime;

namespace jaltaRen.RTClient
{
    public class PortStateChangedEventArgs : MonitorEventArgs
    {
        public PortStateChangedEventArgs(BaseStateData stats)
            : base(stats)
        {
        }

        public PortStateData Stats
        {
            get
            {
                var stats = m_data as PortStateData;
                return stats;
            }
        }
    }
}
