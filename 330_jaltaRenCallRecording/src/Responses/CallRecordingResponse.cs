/*
 * Empty serializable base type for every recorder response.
 */
using System;

namespace jaltaRen.CallRecording.Responses
{
    [Serializable]
    public class CallRecordingResponse
    {
        public CallRecordingResponse()
        {
        }
    }
}
