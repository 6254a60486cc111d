/*
 * Request to stop manual recording on an extension through IManualControlRecorder; the extension
 * defaults to null.
 */
using System;
namespace jaltaRen.CallRecording.Requests
{
    [Serializable]
    public class StopRecordingRequest : CallRecordingRequest
    {
        public StopRecordingRequest() : this(null) { }

        public StopRecordingRequest(string aExtension)
        {
            Extension = aExtension;
        }

        public string Extension { get; set; }
    }
}
