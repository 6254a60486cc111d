/*
 * Time value kinds with implicit numbers in declaration order, from Duration at 0 to Duration3 at
 * 44.
 */
namespace jaltaRen.RDL
{
    public enum TimeTypes
    {
        Duration, Duration2, CallDuration, IncomingDuration,
        /// <summary>
        /// Monday through Sunday take the values 4 to 10.
        /// </summary>
        Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday,
        TotalWeekHours, OutgoingDuration, AvgDuration, AvgTimeToAns, AvgTimeToAbn,
        ACDTalk, NonACDTalk, OutTalk, AvgACDTalk, AvgNonACDTalk, AvgOutTalk,
        ShiftDuration,
        /// <summary>
        /// The per-day average talk kinds run from 23 to 29.
        /// </summary>
        MondayAverageTalk, TuesdayAverageTalk, WednesdayAverageTalk, ThursdayAverageTalk, FridayAverageTalk, SaturdayAverageTalk, SundayAverageTalk,
        WrapUpTime,
        ServiceLevelTime,
        
        ScheduleDuration,
        AdherenceDuration,
        ActualShift,
        BreakDuration,  
        TotalDuration,
        AvgTotalDuration,
        ACDDuration,
        AvgACDDuration,
        NonACDDuration,
        AvgNonACDDuration,
        OutboundDuration,
        AvgOutboundDuration,
        /// <summary>
        /// Adding members only after this one keeps every earlier number unchanged.
        /// </summary>
        Duration3
    }
}
