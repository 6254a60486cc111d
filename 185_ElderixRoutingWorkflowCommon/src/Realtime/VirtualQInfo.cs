using System;
using System.Collections.Generic;

namespace Elderix.Routing.Workflow.Common.Realtime
{
    /// <summary>
    /// Virtual Q info
    /// </summary>
    public class VirtualQInfo
    {
        /// <summary>
        /// Id list of least busiest queue.
        /// </summary>
        public List<Guid> LeastBusiestQueueIDs { get; set; }
        /// <summary>
        /// Total queue count in a queue group.
        /// </summary>
        public int QueueCountInQGrp { get; set; }

        /// <summary>
        /// Starts with an empty id list and a zero count, so readers never see a null list.
        /// </summary>
        public VirtualQInfo()
        {
            LeastBusiestQueueIDs = new List<Guid>();
            QueueCountInQGrp = 0;
        }
    }
}
