/*
 * Response holding the segment id produced by tagging a recording; it is Guid.Empty when none is
 * given.
 */
using System;

namespace jaltaRen.CallRecording.Responses
{
    [Serializable]
    public class TagRecordingResponse : CallRecordingResponse
    {
        public TagRecordingResponse() : this(default(Guid)) { }

        public TagRecordingResponse(Guid aSegmentId)
        {
            SegmentId = aSegmentId;
        }

        public Guid SegmentId { get; set; }
    }
}
