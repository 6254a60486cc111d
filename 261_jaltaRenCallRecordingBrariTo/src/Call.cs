using System;

namespace jaltaRen.CallRecording.BrariTo
{
    /// <summary>
    /// Representation of a call on a BrariTo recorder.
    /// </summary>
    public class Call
    {
        public DateTime startTime { get; private set; }
        public uint callID { get; private set; }
        public string recItemText { get; private set; }

        /// <summary>
        /// Create an instance of a Call
        /// </summary>
        /// <param name="startTime">The time the call started.</param>
        /// <param name="callID">The call ID for the call</param>
        /// <param name="extension">The extension of the phone</param>
        public Call(DateTime startTime, uint callID, string extension)
        {
            // The extension passed in is stored as recItemText; CallManager keys its extension map
            // on this value, so it must match what GetCallInProgress is later asked for.
            this.startTime = startTime;
            this.callID = callID;
            this.recItemText = extension;
        }
    }
}
