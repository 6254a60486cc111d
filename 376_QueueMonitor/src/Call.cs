using System;
using System.ComponentModel;

using jaltaRen.CallControl.Toolkit;

namespace QueueMonitor
{
    /// <summary>
    /// Written from Main's call grids: a visual queue call as a row, with its place in the queue.
    /// </summary>
    public class Call
    {
        public int Position { get; set; }
        public string CallID { get; private set; }
        public QueueCallState State { get; private set; }
        public string Name { get; private set; }
        public string DeviceNumber { get; private set; }
        public string DialedDigits { get; private set; }
        public int Priority { get; private set; }
        public DateTime TimeOfferedToQueue { get; private set; }
        public DateTime TimeOfferedToSystem { get; private set; }
        public int TransferCount { get; private set; }
        public string AdvisoryMessage { get; private set; }
        /// <summary>The queue's key, which with the call ID finds the call in a list.</summary>
        [Browsable(false)]
        public Guid Pkey { get; private set; }

        public Call(VisualQueueDeltaCall call)
            : this(call, call.Position, call.Pkey)
        {
        }

        public Call(VisualQueueSnapshotCall call, int position, Guid pkey)
        {
            Position = position;
            Pkey = pkey;
            CallID = call.CallID;
            State = call.State;
            Name = call.Name;
            DeviceNumber = call.DeviceNumber;
            DialedDigits = call.DialedDigits;
            Priority = call.Priority;
            TimeOfferedToQueue = call.TimeOfferedToQueue;
            TimeOfferedToSystem = call.TimeOfferedToSystem;
            TransferCount = call.TransferCount;
            AdvisoryMessage = call.AdvisoryMessage;
        }
    }
}
