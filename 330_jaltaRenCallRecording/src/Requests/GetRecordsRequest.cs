/*
 * Request for call records; CallId is Guid.Empty until set.
 */
using System;
namespace jaltaRen.CallRecording.Requests
{
    [Serializable]
    public class GetRecordsRequest : CallRecordingRequest
    {
        public GetRecordsRequest()
        {}

        public Guid CallId { get; set; }
    }
}
