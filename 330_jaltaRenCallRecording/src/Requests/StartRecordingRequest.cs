/*
 * Request to start manual recording on an extension through IManualControlRecorder; the extension
 * defaults to null.
 */
using System;
namespace jaltaRen.CallRecording.Requests
{
    [Serializable]
    public class StartRecordingRequest : CallRecordingRequest
    {
        public StartRecordingRequest() : this(null) { }

        public StartRecordingRequest(string aExtension)
        {
            Extension = aExtension;
        }

        public string Extension { get; set; }
    }
}
