/*
 * Plain property bag of interval totals for a DNIS. It holds counts, talk and time-to-answer
 * totals, terminating-point counts and min and max agent figures. It has no logic, so each value
 * is only what the caller assigns, and unset properties read as 0.
 */
namespace jaltaRen.UnitTests.Common.TestDevices
{
    public class TestDNISIntervalData
    {
        public int AbandonCount { get; set; }
        public int ACDCount { get; set; }
        /// <summary>
        /// There are four separate AnsBy buckets, numbered 1 to 4. Nothing here links them to
        /// Offered or ACDCount, so any rule about their sum must be kept by the caller.
        /// </summary>
        public int AnsBy1Count { get; set; }
        public int AnsBy2Count { get; set; }
        public int AnsBy3Count { get; set; }
        public int AnsBy4Count { get; set; }
        public int InterflowCount { get; set; }
        public int IVROffered { get; set; }
        public int IVRTerminated { get; set; }
        public int IVRTalk { get; set; }
        /// <summary>
        /// The min and max fields default to 0 like every other field, so a MinAgents of 0 cannot
        /// be told apart from one that was never set.
        /// </summary>
        public int MaxAgents { get; set; }
        public int MaxCW { get; set; }
        public int MaxLW { get; set; }
        public int MinAgents { get; set; }
        public int MKBCount { get; set; }
        public int MKBDuration { get; set; }
        public int NonACDCount { get; set; }
        public int NonACDTalk { get; set; }
        public int NonACDTTAns { get; set; }
        public int Occupancy { get; set; }
        public int Offered { get; set; }
        public int RequeueCount { get; set; }
        public int ServiceCount { get; set; }
        public int ShortACDCount { get; set; }
        public int ShortAbandonCount { get; set; }
        public int ShortTalkCount { get; set; }
        public int TerminatingAutoAtt { get; set; }
        public int TerminatingVoiceMail { get; set; }
        public int TerminatingAgent { get; set; }
        public int TerminatingExtension { get; set; }
        public int TotalTalk { get; set; }
        public int TotalTTAbd { get; set; }
        public int TotalTTAns { get; set; }
        public int TotalTTInt { get; set; }
        public int UnavailableCount { get; set; }
    }
}
