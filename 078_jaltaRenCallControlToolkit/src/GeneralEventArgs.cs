/*
 * Carries call info and call notes for their events. Both constructors replace a null payload, so
 * consumers need no null checks on Info or Notes.
 */
namespace jaltaRen.CallControl.Toolkit
{
    using System;
    
    public class CallInfoReceivedEventArgs : EventArgs
    {
        public CallInfo Info { get; internal set; }

        public CallInfoReceivedEventArgs(CallInfo info)
        {
            // A null info becomes a CallInfo built from two empty strings.
            Info = ((info == null) ? (new CallInfo(string.Empty, string.Empty)) : info);
        }
    }

    public class CallNotesReceivedEventArgs : EventArgs
    {
        public string CallID { get; internal set; }
        public CallNote[] Notes { get; internal set; }

        public CallNotesReceivedEventArgs(string callID, CallNote[] notes)
        {
            CallID = callID;
            Notes = notes ?? new CallNote[0];
        }
    }
}
