/*
 * Holds one queue's live figures and converts them to and from a pipe-delimited line. The figures
 * are agent counts by activity, calls waiting, the longest wait, and the queue's state and media
 * server. The constructor converts the longest wait from an int through RTHelper and sets
 * UnavailablePercentage to zero. On the wire, LongestWaiting is carried as ticks.
 */
using System;

namespace jaltaRen.Framework.Oranda.Communications.RealTime
{
    [Serializable]
    public class RTQueueNowEventArgs : RTBaseEventArgs, IRealTimeEventArgs
    {
        public RTQueueNowEventArgs() { }

        /// <summary>
        /// The parameter order is not the wire order: State is the second-to-last parameter here
        /// but the fourth field written, so follow Serialize when changing the format.
        /// </summary>
        public RTQueueNowEventArgs(Guid queue, string ReportingId, string Name, int ACD, int AgentsAvailable,
            int CallsWaiting, int LongestWaiting, int Idle, int NonACD, int Outbound, int Unavailable,
            int LoggedOut, int LoggedInNotPresentOnQueue, string State, string MediaServerName)
        {
            this.QueueId = queue;
            this.ReportingId = ReportingId;
            this.Name = Name;
            this.ACD = ACD;
            this.AgentsAvailable = AgentsAvailable;
            this.CallsWaiting = CallsWaiting;
            this.LongestWaiting = RTHelper.ConvertIntToTimeSpan(LongestWaiting);
            this.Idle = Idle;
            this.NonACD = NonACD;
            this.Outbound = Outbound;
            this.Unavailable = Unavailable;
            this.LoggedOut = LoggedOut;
            this.LoggedInNotPresentOnQueue = LoggedInNotPresentOnQueue;
            this.State = State;
            // Starts at zero whatever the inputs; only its public setter or Deserialize changes
            // it.
            this.UnavailablePercentage = 0;
            this.MediaServerName = MediaServerName;
        }
        /// <summary>
        /// Identity and counts have private setters. ReportingId, Name, State,
        /// UnavailablePercentage and MediaServerName can be changed by any caller after
        /// construction.
        /// </summary>
        public Guid QueueId { get; private set; }
        public string ReportingId { get; set; }
        public string Name { get; set; }
        public string State { get; set; }
        public int ACD { get; private set; }
        public int AgentsAvailable { get; private set; }
        public int CallsWaiting { get; private set; }
        public TimeSpan LongestWaiting { get; private set; }
        public int Idle { get; private set; }
        public int NonACD { get; private set; }
        public int Outbound { get; private set; }
        public int Unavailable { get; private set; }
        public int UnavailablePercentage { get; set; } 
        public int LoggedOut { get; private set; }
        public int LoggedInNotPresentOnQueue { get; private set; }
        public string MediaServerName { get; set; }
        /// <summary>
        /// Writes the EventType value and then 16 fields, each ending in '|'. The four string
        /// fields must be non-null, because ToString() is called on them. They must not contain
        /// '|', which would shift every later field by one position on read.
        /// </summary>
        public string Serialize()
        {
            System.Text.StringBuilder SerializedEvent = new System.Text.StringBuilder();

            // Type
            SerializedEvent.AppendFormat("{0}|", EventType.QueueNow.ToString());

            // QueueId
            SerializedEvent.AppendFormat("{0}|", QueueId.ToString());

            // ReportingId
            SerializedEvent.AppendFormat("{0}|", ReportingId.ToString());

            // Name
            SerializedEvent.AppendFormat("{0}|", Name.ToString());

            // State
            SerializedEvent.AppendFormat("{0}|", State.ToString());

            // ACD
            SerializedEvent.AppendFormat("{0}|", ACD.ToString());

            // AgentsAvailable
            SerializedEvent.AppendFormat("{0}|", AgentsAvailable.ToString());

            // CallsWaiting
            SerializedEvent.AppendFormat("{0}|", CallsWaiting.ToString());

            // LongestWaiting
            SerializedEvent.AppendFormat("{0}|", LongestWaiting.Ticks.ToString());

            // Idle
            SerializedEvent.AppendFormat("{0}|", Idle.ToString());

            // NonACD
            SerializedEvent.AppendFormat("{0}|", NonACD.ToString());

            // Outbound
            SerializedEvent.AppendFormat("{0}|", Outbound.ToString());

            // Unavailable
            SerializedEvent.AppendFormat("{0}|", Unavailable.ToString());

            // UnavailablePercentage
            SerializedEvent.AppendFormat("{0}|", UnavailablePercentage.ToString());

            // LoggedOut
            SerializedEvent.AppendFormat("{0}|", LoggedOut.ToString());

            // LoggedInNotPresentOnQueue
            SerializedEvent.AppendFormat("{0}|", LoggedInNotPresentOnQueue.ToString());

            // MediaServerName
            SerializedEvent.AppendFormat("{0}|", MediaServerName.ToString());

            // Splitting the result gives 18 elements: the type at 0, the fields at 1 to 16 and an
            // empty string at 17.
            return SerializedEvent.ToString();
        }


        /// <summary>
        /// Reads by a running index that starts at 1, in the same order as Serialize.
        /// LongestWaiting comes back from ticks.
        /// </summary>
        public void Deserialize(string SerializedInput)
        {
            string[] SplitInput = SerializedInput.Split('|');

            // Starts at 1 to skip the type, which is not checked, so a line from another event
            // would be read as queue fields until a parse fails.
            int i = 1;
            // Guid and Convert throw FormatException on malformed text. A short line throws
            // IndexOutOfRangeException, leaving earlier properties already overwritten.
            this.QueueId = new Guid(SplitInput[i++].ToString());
            this.ReportingId = SplitInput[i++].ToString();
            this.Name = SplitInput[i++].ToString();
            this.State = SplitInput[i++].ToString();
            this.ACD = Convert.ToInt32(SplitInput[i++].ToString());
            this.AgentsAvailable = Convert.ToInt32(SplitInput[i++].ToString());
            this.CallsWaiting = Convert.ToInt32(SplitInput[i++].ToString());
            // The value is in ticks, as Serialize wrote it, so no RTHelper conversion is applied
            // here.
            this.LongestWaiting = new TimeSpan(Convert.ToInt64(SplitInput[i++].ToString()));
            this.Idle = Convert.ToInt32(SplitInput[i++].ToString());
            this.NonACD = Convert.ToInt32(SplitInput[i++].ToString());
            this.Outbound = Convert.ToInt32(SplitInput[i++].ToString());
            this.Unavailable = Convert.ToInt32(SplitInput[i++].ToString());
            // Read from the line, so the sender's value survives the round trip even though the
            // constructor always sets zero.
            this.UnavailablePercentage = Convert.ToInt32(SplitInput[i++].ToString());
            this.LoggedOut = Convert.ToInt32(SplitInput[i++].ToString());
            this.LoggedInNotPresentOnQueue = Convert.ToInt32(SplitInput[i++].ToString());
            // Index 16 is the last field. EventLastReceivedAt is not carried and keeps this
            // instance's creation time.
            this.MediaServerName = SplitInput[i++].ToString();
        }
    }
}
