using System;

namespace jaltaRen.Realtime
{
    /// <summary>
    /// One agent group's shift totals. RealtimeMessageSerializer writes and reads
    /// these properties in its own field order.
    /// </summary>
    public class AgentGroupData : BaseStateData
    {
        public AgentGroupData(Guid pKey)
            : base(pKey, StateDataType.AgentGroup)
        {
        }

        public short ACDCount { get; set; }
        public TimeSpan ACDDuration { get; set; }
        public short DNDCount { get; set; }
        public TimeSpan DNDDuration { get; set; }
        public short HoldACDCount { get; set; }
        public TimeSpan HoldACDDuration { get; set; }
        public short HoldNonACDCount { get; set; }
        public TimeSpan HoldNonACDDuration { get; set; }
        public short HoldOutCount { get; set; }
        public TimeSpan HoldOutDuration { get; set; }
        public short MkBCount { get; set; }
        public TimeSpan MkBDuration { get; set; }
        public short NonACDCount { get; set; }
        public TimeSpan NonACDDuration { get; set; }
        public short OutCount { get; set; }
        public TimeSpan OutDuration { get; set; }
        public TimeSpan ShiftDuration { get; set; }
        public short ShortACDCount { get; set; }
        public TimeSpan WkTDuration { get; set; }
        public TimeSpan Occupancy { get; set; }
    }
}
