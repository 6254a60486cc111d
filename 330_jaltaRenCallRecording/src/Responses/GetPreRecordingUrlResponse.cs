/*
 * Response carrying the URL from ICallRecorder.GetPreRecordingUrl; the URL is null unless one is
 * given.
 */
using System;

namespace jaltaRen.CallRecording.Responses
{
    [Serializable]
    public class GetPreRecordingUrlResponse : CallRecordingResponse
    {
        public GetPreRecordingUrlResponse() : this(null) { }

        public GetPreRecordingUrlResponse(string aUrl)
        {
            Url = aUrl;
        }

        public string Url { get; set; }
    }
}
