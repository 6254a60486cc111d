/*
 * Describes one recorded call segment: identity, timing, parties and whether it can be played.
 * Every field except the recording URL is readonly. Records sort first by CallId and then by end
 * time, so segments of the same call come out grouped and in time order.
 */
using System;

namespace jaltaRen.CallRecording
{
    [Serializable]
    public class CallRecord : IComparable<CallRecord>
    {
        public readonly DateTime Started;
        public readonly DateTime Ended;
        public readonly Guid CallId;
        public readonly Guid SegmentId;
        public readonly string RecordingFile;
        public readonly TimeSpan Duration;
        public readonly string AgentName;
        public readonly CallDirection Direction;
        public readonly string CallerName;
        public readonly string CallerNumber;
        public readonly string DialedNumber;
        public readonly string Extension;
        public readonly bool CanPlay;
        /// <summary>
        /// This is the only field that is not readonly, so the recording URL can be set or replaced
        /// after construction.
        /// </summary>
        public string RecordingUrl;

        /// <summary>
        /// This constructor sets only CallId and RecordingUrl, and every other field keeps its
        /// default: Ended is DateTime.MinValue and Direction is Incoming (0).
        /// </summary>
        public CallRecord(Guid aCallId, string aRecordingUrl)
        {
            CallId = aCallId;
            RecordingUrl = aRecordingUrl;
        }

        public CallRecord(Guid aCallId, Guid aSegmentId, DateTime aCallEnded, string aRecordingFile, DateTime aCallStarted, TimeSpan aDuration,
            string aAgentName, CallDirection aDirection, string aCallerName, string aCallerNumber, string aDialedNumber,
            string aExtension, bool aCanPlay, string aRecordingUrl)
        {
            CallId = aCallId;
            SegmentId = aSegmentId;
            Ended = aCallEnded;
            RecordingFile = aRecordingFile;
            Started = aCallStarted;
            Duration = aDuration;
            AgentName = aAgentName;
            Direction = aDirection;
            CallerName = aCallerName;
            CallerNumber = aCallerNumber;
            DialedNumber = aDialedNumber;
            Extension = aExtension;
            CanPlay = aCanPlay;
            RecordingUrl = aRecordingUrl;
        }

        public int CompareTo(CallRecord aRecord)
        {
            // Example: two segments with the same CallId that end at 10:05 and 10:02 are compared
            // by Ended, so the 10:02 segment sorts first. Different CallIds are compared in Guid
            // order.
            if (CallId.Equals(aRecord.CallId)) return Ended.CompareTo(aRecord.Ended);
            return CallId.CompareTo(aRecord.CallId);
        }
    }
}
