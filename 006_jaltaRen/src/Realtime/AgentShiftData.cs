using System;

namespace jaltaRen.Realtime
{
    /// <summary>
    /// One agent's shift totals: counts and durations of each kind of call and state since login. RealtimeMessageSerializer writes and reads
    /// these properties in its own field order.
    /// </summary>
    public class AgentShiftData : BaseStateData
    {
        public AgentShiftData(Guid pKey)
            : base(pKey, StateDataType.AgentShift)
        {
        }

        public DateTime LoginTime { get; set; }
        public DateTime LogoutTime { get; set; }
        public short ACDCount { get; set; }
        public TimeSpan ACDDuration { get; set; }
        public short HoldACDCount { get; set; }
        public TimeSpan HoldACDDuration { get; set; }
        public short HoldNonACDCount { get; set; }
        public TimeSpan HoldNonACDDuration { get; set; }
        public short HoldOutCount { get; set; }
        public TimeSpan HoldOutDuration { get; set; }
        public short MKBCount { get; set; }
        public TimeSpan MKBDuration { get; set; }
        public short NonACDCount { get; set; }
        public TimeSpan NonACDDuration { get; set; }
        public short OutCount { get; set; }
        public TimeSpan OutDuration { get; set; }
        public TimeSpan ShiftDuration { get; set; }
        public short ShortACDCount { get; set; }
        public TimeSpan WTDuration { get; set; }
        public TimeSpan DNDDuration { get; set; }
        public short DNDCount { get; set; }
        public bool InService { get; set; }
        public bool IsOnSecondaryMedia { get; set; }
        public TimeSpan Occupancy { get; set; }
        public short ExternalACDCount { get; set; }
        public TimeSpan ExternalACDDuration { get; set; }
        public short ExternalNonACDCount { get; set; }
        public TimeSpan ExternalNonACDDuration { get; set; }
        public short ExternalOutboundCount { get; set; }
        public TimeSpan ExternalOutboundDuration { get; set; }
        public TimeSpan LoggedInNotPresentDuration { get; set; }
        public TimeSpan AvgACDDuration { get; set; }
        public sbyte AvailableState { get; set; }
        public sbyte EventState { get; set; }
        public DateTime EventStartedAt { get; set; }
        public sbyte IfMakeBusyThisIsTheReason { get; set; }
    }
}
