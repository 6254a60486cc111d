/*
 * Result of a start-recording attempt on a device: its prior and current state, recording flags
 * and an error message. The constructor sets the string fields to empty and the flags to false, so
 * by default only Device and SupportActions can be null.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.CallRecording.Responses
{
    [Serializable]
    public class StartRecordingResponse : CallRecordingResponse
    {
        public StartRecordingResponse() : this(null) { }

        public StartRecordingResponse(string device)
        {
            Device = device;
            IsRecording = false;
            WasRecording = false;
            OriginalState = string.Empty;
            CurrentState = string.Empty;
            // Starts as null rather than an empty list, so check it before enumerating.
            SupportActions = null;
            ErrorMessage = string.Empty;
        }

        public string Device { get; set; }
        public string OriginalState { get; set; }
        public string CurrentState { get; set; }
        public bool WasRecording { get; set; }
        public bool IsRecording { get; set; }
        public string ErrorMessage { get; set; }
        public List<string> SupportActions { get; set; }
    }
}
