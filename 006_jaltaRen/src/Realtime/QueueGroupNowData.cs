using System;

namespace jaltaRen.Realtime
{
    /// <summary>
    /// One queue group's current totals: calls waiting, agents by state, longest wait. RealtimeMessageSerializer writes and reads
    /// these properties in its own field order.
    /// </summary>
    public class QueueGroupNowData : BaseStateData
    {
        public QueueGroupNowData(Guid pKey)
            : base(pKey, StateDataType.QueueGroupNow)
        {
        }

        public short AvailableAgents { get; set; }
        public short ACD { get; set; }
        public short CW { get; set; }
        public short Idle { get; set; }
        public int LW { get; set; }
        public short NonACD { get; set; }
        public short Out { get; set; }
        public sbyte State { get; set; }
        public short Unavailable { get; set; }
        public bool DND { get; set; }
        public TimeSpan EstimatedWaitTime { get; set; }
    }
}
