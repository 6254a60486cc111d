/*
 * Request naming the extension for which a recorder returns a pre-recording URL; the extension
 * defaults to null.
 */
using System;

namespace jaltaRen.CallRecording.Requests
{
    [Serializable]
    public class GetPreRecordingUrlRequest : CallRecordingRequest
    {
        public GetPreRecordingUrlRequest() : this(null) { }

        public GetPreRecordingUrlRequest(string aExtension)
        {
            Extension = aExtension;
        }

        public string Extension { get; set; }
    }
}
