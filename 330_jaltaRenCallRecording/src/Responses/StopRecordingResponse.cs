/*
 * Result of a stop-recording attempt, reporting whether the device was recording, whether stopping
 * is supported and was done, and any error. All flags start false and the error message starts
 * empty.
 */
using System;
namespace jaltaRen.CallRecording.Responses
{
    [Serializable]
    public class StopRecordingResponse : CallRecordingResponse
    {
        public StopRecordingResponse() : this(null) { }

        public StopRecordingResponse(string extension)
        {
            // The constructor argument is named extension but is stored as Device.
            Device = extension;
            WasRecording = false;
            RecordingStopped = false;
            ErrorMessage = string.Empty;
            WasStopSupported = false;
            IsRecording = false;
        }

        public string Device { get; set; }

        public bool WasRecording { get; set; }

        public bool IsRecording { get; set; }

        public bool WasStopSupported { get; set; }

        public bool RecordingStopped { get; set; }

        public string ErrorMessage { get; set; }
    }
}
