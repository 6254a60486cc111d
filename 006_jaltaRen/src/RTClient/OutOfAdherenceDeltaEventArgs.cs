/*
 * Exposes the list of out-of-adherence changes by casting the base state data to
 * OutOfAdherenceDeltaData and returning its Delta list.
 */
using System.Collections.Generic;
using jaltaRen.Realtime;

namespace jaltaRen.RTClient
{
    public class OutOfAdherenceDeltaEventArgs : MonitorEventArgs
    {
        public OutOfAdherenceDeltaEventArgs(BaseStateData stats)
            : base(stats)
        {
        }

        public IList<OutOfAdherenceData> Delta
        {
            get
            {
                var stats = m_data as OutOfAdherenceDeltaData;
                return stats.Delta;
            }
        }
    }
}
