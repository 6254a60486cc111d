/*
 * Diagnostic request to clear a queue's interval data on a node for a given interval time.
 */
using System;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class ClearQueueIntervalRequest : RequestMessage
    {
        public ClearQueueIntervalRequest(string queueId, int nodeId, DateTime intervalTime)
        {
            // Only the node id is checked, and negative values throw; queueId and intervalTime
            // pass through.
            if (nodeId < 0)
            {
                throw new ArgumentOutOfRangeException("nodeId");
            }

            QueueId = queueId;
            NodeId = nodeId;
            IntervalTime = intervalTime;
        }

        public int NodeId { get; set; }
        public string QueueId { get; set; }

        public DateTime IntervalTime { get; set; }
    }
}
