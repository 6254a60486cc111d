/*
 * Plain property bag of one queue's totals for a DNIS. It holds counts, time-to-answer, abandon
 * and interflow totals and their maxima. It has no logic, and unset values read as 0.
 */
namespace jaltaRen.UnitTests.Common.TestDevices
{
    public class TestQueueByDNISData
    {
        public int AbandonCount { get; set; }
        public int ACDCount { get; set; }
        public int ACDDuration { get; set; }
        /// <summary>
        /// The Max fields are set on their own, not derived from the matching Total fields.
        /// </summary>
        public int ACDMaxTimeToAns { get; set; }
        public int InterflowCount { get; set; }
        public int MaxTimeToAbnd { get; set; }
        public int MaxTimeToInterflow { get; set; }
        public int Offered { get; set; }
        public int RequeueCount { get; set; }
        public int ServiceCount { get; set; }
        public int ShortAbandonCount { get; set; }
        public int TotalTTAbd { get; set; }
        public int TotalTTAns { get; set; }
        public int TotalTTInt { get; set; }
        public int UnavailableCount { get; set; }
    }
}
