/*
 * Request to tag a recording, identified by extension and call id. The parameterless constructor
 * gives a null extension and Guid.Empty.
 */
using System;

namespace jaltaRen.CallRecording.Requests
{
    [Serializable]
    public class TagRecordingRequest : CallRecordingRequest
    {
        public TagRecordingRequest() : this(null, default(Guid)) { }

        public TagRecordingRequest(string aExtension, Guid aCallId)
        {
            Extension = aExtension;
            CallId = aCallId;
        }

        public string Extension { get; set; }
        public Guid CallId { get; set; }
    }
}
