/*
 * Plain property bag of one agent's shift-day totals, most of them paired as a Count and a
 * Duration for each activity. It has no logic, so each value is only what the caller assigns, and
 * unset int properties read as 0.
 */
namespace jaltaRen.UnitTests.Common.TestDevices
{
    public class TestAgentShiftDayTotals
    {
        public int ACDCount { get; set; }
        public int ACDDuration { get; set; }
        /// <summary>
        /// The only floating-point property, so it can hold a fractional average. Nothing here
        /// computes it from ACDCount and ACDDuration, so the caller must set it separately to keep
        /// the three consistent.
        /// </summary>
        public double AvgACDDuration { get; set; }
        public int DNDCount { get; set; }
        public int DNDDuration { get; set; }
        public int ExternalACDCount { get; set; }
        public int ExternalACDDuration { get; set; }
        public int ExternalNonACDCount { get; set; }
        public int ExternalNonACDDuration { get; set; }
        public int ExternalOutboundCount { get; set; }
        public int ExternalOutboundDuration { get; set; }
        public int HoldACDCount { get; set; }
        public int HoldACDDuration { get; set; }
        public int HoldNonACDCount { get; set; }
        public int HoldNonACDDuration { get; set; }
        public int HoldOutCount { get; set; }
        public int HoldOutDuration { get; set; }
        public int LastCreditedDuration { get; set; }
        public int LoggedInNotPresentDuration { get; set; }
        public int MKBCount { get; set; }
        public int MKBDuration { get; set; }
        public int NonACDCount { get; set; }
        public int NonACDDuration { get; set; }
        public int Occupancy { get; set; }
        public int OutCount { get; set; }
        public int OutDuration { get; set; }
        /// <summary>
        /// RequeueCount, Occupancy and ShortACDCount stand alone with no Duration partner, just as
        /// ShiftDuration, LastCreditedDuration and LoggedInNotPresentDuration have no Count
        /// partner.
        /// </summary>
        public int RequeueCount { get; set; }
        public int RingingACDCount { get; set; }
        public int RingingACDDuration { get; set; }
        public int ShiftDuration { get; set; }
        public int ShortACDCount { get; set; }
        public int WTCount { get; set; }
        public int WTDuration { get; set; }
    }
}
