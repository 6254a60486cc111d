/*
 * Empty serializable base type for every recorder request.
 */
using System;

namespace jaltaRen.CallRecording.Requests
{
    [Serializable]
    public class CallRecordingRequest
    {
        public CallRecordingRequest()
        {}
    }
}
