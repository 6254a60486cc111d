/*
 * Response wrapping the CallRecordCollection from ICallRecorder.GetRecords; the parameterless
 * constructor leaves the collection null.
 */
using System;
namespace jaltaRen.CallRecording.Responses
{
    [Serializable]
    public class GetRecordsResponse : CallRecordingResponse
    {
        public GetRecordsResponse() : this(null) { }

        public GetRecordsResponse(CallRecordCollection aCallRecords)
        {
            CallRecords = aCallRecords;
        }

        public CallRecordCollection CallRecords { get; set; }
    }
}
