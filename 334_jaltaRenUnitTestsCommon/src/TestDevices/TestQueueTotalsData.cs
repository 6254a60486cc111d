/*
 * Plain property bag of queue totals, most of them held in three forms: an overall value, a _15Min
 * value and a _60Min value. Counts, percentages and averages are all ints, so any percentage or
 * average stored here is a whole number. The class computes nothing from its own fields; each
 * value is only what the caller assigns, and unset ones read as 0.
 */
namespace jaltaRen.UnitTests.Common.TestDevices
{
    public class TestQueueTotalsData
    {
        public int Abandoned_15Min { get; set; }
        public int Abandoned_60Min { get; set; }
        public int AbandonedCount { get; set; }
        /// <summary>
        /// This is an int, so a percentage such as 2 of 3, about 66.7, has to be rounded or
        /// truncated to 66 or 67 by the caller before it is stored.
        /// </summary>
        public int AbandonedPerc_15Min { get; set; }
        public int AbandonedPerc_60Min { get; set; }
        /// <summary>
        /// The overall percentages are independent of their windowed forms. AbandonPercent is not
        /// worked out from AbandonedCount and Offered here.
        /// </summary>
        public int AbandonPercent { get; set; }
        public int Ans1Count { get; set; }
        public int Ans1Percent { get; set; }
        public int Ans2Count { get; set; }
        public int Ans2Percent { get; set; }
        public int Ans3Count { get; set; }
        public int Ans3Percent { get; set; }
        public int Ans4Count { get; set; }
        public int Ans4Percent { get; set; }
        public int Answered { get; set; }
        public int Answered_15Min { get; set; }
        public int Answered_60Min { get; set; }
        public int AnswerPercent { get; set; }
        public int AnswerPercent_15Min { get; set; }
        public int AnswerPercent_60Min { get; set; }
        public int ASA_15Min { get; set; }
        public int ASA_60Min { get; set; }
        /// <summary>
        /// Averages are ints as well. An average of 100 over 3 items, for example, has to be stored
        /// as 33 or 34, not 33.3.
        /// </summary>
        public int AverageAbandon { get; set; }
        public int AverageSpeedOfAnswer { get; set; }
        public int AvgAbn_15Min { get; set; }
        public int AvgAbn_60Min { get; set; }
        public int AvgIntf_15Min { get; set; }
        public int AvgIntf_60Min { get; set; }
        public int AvgTalk_15Min { get; set; }
        public int AvgTalk_60Min { get; set; }
        public int AvgTalkTime { get; set; }
        public int CurrentUnavailable { get; set; }
        public int DialOutOfQueue { get; set; }
        public int ExternalACDCount { get; set; }
        public int ExternalACDDuration { get; set; }
        /// <summary>
        /// InterflowAndAcdCount is its own field; it is not summed here from InterflowCount and the
        /// ACD counts.
        /// </summary>
        public int InterflowAndAcdCount { get; set; }
        public int InterflowCount { get; set; }
        public int Interflowed_15Min { get; set; }
        public int Interflowed_60Min { get; set; }
        public int InternalACDCount { get; set; }
        public int InternalACDDuration { get; set; }
        /// <summary>
        /// Two naming styles mark the windows: Last15Minutes and LastHour prefixes here, and _15Min
        /// and _60Min suffixes elsewhere. These are distinct properties, so a value set under one
        /// style leaves the other at 0.
        /// </summary>
        public int Last15MinutesExternalACDCount { get; set; }
        public int Last15MinutesExternalACDDuration { get; set; }
        public int Last15MinutesInternalACDCount { get; set; }
        public int Last15MinutesInternalACDDuration { get; set; }
        public int Last15MinutesServiceCount { get; set; }
        public int LastHourExternalACDCount { get; set; }
        public int LastHourExternalACDDuration { get; set; }
        public int LastHourInternalACDCount { get; set; }
        public int LastHourInternalACDDuration { get; set; }
        public int LastHourServiceCount { get; set; }
        public int Offered { get; set; }
        public int Offered_15Min { get; set; }
        public int Offered_60Min { get; set; }
        public int RequeueCount { get; set; }
        public int ReQueued_15Min { get; set; }
        public int ReQueued_60Min { get; set; }
        public int ServiceCount { get; set; }
        public int ServicePercent { get; set; }
        public int ServicePercent_15Min { get; set; }
        public int ServicePercent_60Min { get; set; }
        /// <summary>
        /// ShortAbandonedCount and ShortTalkCount have no windowed forms, unlike most counts in
        /// this class.
        /// </summary>
        public int ShortAbandonedCount { get; set; }
        public int ShortTalkCount { get; set; }
        public int TotalMkb { get; set; }
        public int TotalOccupancy { get; set; }
        public int TotalTalk { get; set; }
        public int TotalTTAbd { get; set; }
        public int TotalTTAns { get; set; }
        public int TotalUnavailable { get; set; }
        public int TotalWorktimer { get; set; }
        public int TTAns_15Min { get; set; }
        public int TTAns_60Min { get; set; }
        public int Unavailable_15Min { get; set; }
        public int Unavailable_60Min { get; set; }
    }
}
