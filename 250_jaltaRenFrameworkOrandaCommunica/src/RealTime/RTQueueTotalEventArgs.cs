/*
 * Holds a queue's cumulative call totals together with last-hour and last-15-minute figures, and
 * converts them to and from a pipe-delimited line. The constructor stores most inputs directly. It
 * derives Offered, both service-level percentages and both average-handled values through
 * RTHelper. Deserialize reads all of these back from the text and does not recompute them.
 * Serialize and Deserialize match the 33 fields by position, so the two lists must stay in step.
 */
using System;

namespace jaltaRen.Framework.Oranda.Communications.RealTime
{
    [Serializable]
    public class RTQueueTotalEventArgs : RTBaseEventArgs, IRealTimeEventArgs
    {
        public RTQueueTotalEventArgs() { }

        /// <summary>
        /// The parameter order is not the wire order: TotalTalkTime comes before the two
        /// unavailable counts here but after them on the line, so follow Serialize when changing
        /// the format. There is no Offered parameter; Offered is derived below.
        /// </summary>
        public RTQueueTotalEventArgs(Guid queue, int Handled, int Abandoned, int Interflowed, int Requeued,
            TimeSpan AverageTimeToHandle, TimeSpan AverageTimeToAbandon, TimeSpan AverageTalkTime,
            int ServiceLevelPercentage, int HandledPercentage, TimeSpan TotalTalkTime, int CurrentQueueUnavailable, int TotalQueueUnavailable,
            int LastHourOffered, TimeSpan LastHourTimeToHandle, int LastHourHandlePercentage, int LastHourInterflowed, int LastHourHandled,
            int LastHourAbandoned, int LastHourAbandonedPercentage, int LastHourUnavailable,
            int Last15MinutesOffered, int Last15MinutesHandled, int Last15MinutesHandledPercentage, int Last15MinutesAbandoned, int Last15MinutesAbandonedPercentage,
            int Last15MinutesInterFlowed, int Last15MinutesUnavailable, int LastHourTalkTime)
        {
            // Each parameter has the same name as its property, so the this. prefix is what makes
            // the left side the property; without it, the parameter would be assigned to itself.
            this.QueueId = queue;
            // Computed from the Handled, Abandoned and Interflowed parameters, not the properties,
            // so it does not depend on the order of the assignments. Setting Handled later through
            // its setter leaves Offered unchanged.
            this.Offered = RTHelper.CalculateOffered(Handled, Abandoned, Interflowed);
            this.Handled = Handled;
            this.Abandoned = Abandoned;
            this.Interflowed = Interflowed;
            this.Requeued = Requeued;
            this.AverageTimeToHandle = AverageTimeToHandle;
            this.AverageTimeToAbandon = AverageTimeToAbandon;
            this.AverageTalkTime = AverageTalkTime;
            this.ServiceLevelPercentage = ServiceLevelPercentage;
            this.HandledPercentage = HandledPercentage;
            this.CurrentQueueUnavailable = CurrentQueueUnavailable;
            this.TotalQueueUnavailable = TotalQueueUnavailable;
            this.TotalTalkTime = TotalTalkTime;
            this.LastHourOffered = LastHourOffered;
            this.LastHourTimeToHandle = LastHourTimeToHandle;
            this.LastHourHandlePercentage = LastHourHandlePercentage;
            this.LastHourInterflowed = LastHourInterflowed;
            this.LastHourHandled = LastHourHandled;
            this.LastHourAbandoned = LastHourAbandoned;
            this.LastHourAbandonedPercentage = LastHourAbandonedPercentage;
            this.LastHourUnavailable = LastHourUnavailable;
            // Derived from the last-hour offered and handled inputs. The cumulative
            // ServiceLevelPercentage, by contrast, is passed in.
            this.LastHourServiceLevelPercentage = RTHelper.CalculateServiceLevel(LastHourOffered, LastHourHandled);
            // LastHourTalkTime is used only here: RTHelper turns it into a TimeSpan, and it is not
            // stored under its own name.
            this.LastHourAverageHandled = RTHelper.ConvertIntToTimeSpan(LastHourTalkTime);
            this.Last15MinutesOffered = Last15MinutesOffered;
            this.Last15MinutesHandled = Last15MinutesHandled;
            // This is an int, unlike the TimeSpan LastHourAverageHandled. RTHelper computes it
            // from the 15-minute offered and handled counts.
            this.Last15MinutesAverageHandled = RTHelper.CalculateAverageHandled(Last15MinutesOffered, Last15MinutesHandled);
            this.Last15MinutesHandledPercentage = Last15MinutesHandledPercentage;
            this.Last15MinutesAbandoned = Last15MinutesAbandoned;
            this.Last15MinutesAbandonedPercentage = Last15MinutesAbandonedPercentage;
            this.Last15MinutesInterFlowed = Last15MinutesInterFlowed;
            this.Last15MinutesUnavailable = Last15MinutesUnavailable;
            // Same RTHelper call as LastHourServiceLevelPercentage, but given the 15-minute
            // counts.
            this.Last15MinutesServiceLevelPercentage = RTHelper.CalculateServiceLevel(Last15MinutesOffered, Last15MinutesHandled);
        }

        /// <summary>
        /// Public setters throughout. Derived values are not refreshed when the values they came
        /// from are changed later.
        /// </summary>
        public Guid QueueId { get; set; }
        public int Offered { get; set; }
        public int Handled { get; set; }
        public int Abandoned { get; set; }
        public int Interflowed { get; set; }
        public int Requeued { get; set; }
        public TimeSpan AverageTimeToHandle { get; set; }
        public TimeSpan AverageTimeToAbandon { get; set; }
        public TimeSpan AverageTalkTime { get; set; }
        public int ServiceLevelPercentage { get; set; }
        public int HandledPercentage { get; set; }
        public int CurrentQueueUnavailable { get; set; }
        public int TotalQueueUnavailable { get; set; }
        public TimeSpan TotalTalkTime { get; set; }
        public int LastHourOffered { get; set; }
        public TimeSpan LastHourTimeToHandle { get; set; }
        public int LastHourHandlePercentage { get; set; }
        public int LastHourInterflowed { get; set; }
        public int LastHourHandled { get; set; }
        public int LastHourAbandoned { get; set; }
        public int LastHourAbandonedPercentage { get; set; }
        public int LastHourUnavailable { get; set; }
        public int LastHourServiceLevelPercentage { get; set; }
        public TimeSpan LastHourAverageHandled { get; set; }
        public int Last15MinutesOffered { get; set; }
        public int Last15MinutesHandled { get; set; }
        public int Last15MinutesAverageHandled { get; set; }
        public int Last15MinutesHandledPercentage { get; set; }
        public int Last15MinutesAbandoned { get; set; }
        public int Last15MinutesAbandonedPercentage { get; set; }
        public int Last15MinutesInterFlowed { get; set; }
        public int Last15MinutesUnavailable { get; set; }
        public int Last15MinutesServiceLevelPercentage { get; set; }

        /// <summary>
        /// Writes the EventType value and then 33 fields, each followed by '|'. TimeSpan fields go
        /// out as ticks, so an AverageTalkTime of 90 seconds writes 900000000.
        /// Last15MinutesAverageHandled is an int and is written as a plain number.
        /// </summary>
        public string Serialize()
        {
            System.Text.StringBuilder SerializedEvent = new System.Text.StringBuilder();

            // Type
            SerializedEvent.AppendFormat("{0}|", EventType.QueueTotal.ToString());

            // QueueId
            SerializedEvent.AppendFormat("{0}|", QueueId.ToString());

            // Offered
            SerializedEvent.AppendFormat("{0}|", Offered.ToString());

            // Handled
            SerializedEvent.AppendFormat("{0}|", Handled.ToString());

            // Abandoned
            SerializedEvent.AppendFormat("{0}|", Abandoned.ToString());

            // Interflowed
            SerializedEvent.AppendFormat("{0}|", Interflowed.ToString());

            // Requeued
            SerializedEvent.AppendFormat("{0}|", Requeued.ToString());

            // AverageTimeToHandle
            SerializedEvent.AppendFormat("{0}|", AverageTimeToHandle.Ticks.ToString());

            // AverageTimeToAbandon
            SerializedEvent.AppendFormat("{0}|", AverageTimeToAbandon.Ticks.ToString());

            // AverageTalkTime
            SerializedEvent.AppendFormat("{0}|", AverageTalkTime.Ticks.ToString());

            // ServiceLevelPercentage
            SerializedEvent.AppendFormat("{0}|", ServiceLevelPercentage.ToString());

            // HandledPercentage
            SerializedEvent.AppendFormat("{0}|", HandledPercentage.ToString());

            // CurrentQueueUnavailable
            SerializedEvent.AppendFormat("{0}|", CurrentQueueUnavailable.ToString());

            // TotalQueueUnavailable
            SerializedEvent.AppendFormat("{0}|", TotalQueueUnavailable.ToString());

            // TotalTalkTime
            SerializedEvent.AppendFormat("{0}|", TotalTalkTime.Ticks.ToString());

            // LastHourOffered
            SerializedEvent.AppendFormat("{0}|", LastHourOffered.ToString());

            // LastHourTimeToHandle
            SerializedEvent.AppendFormat("{0}|", LastHourTimeToHandle.Ticks.ToString());

            // LastHourHandlePercentage
            SerializedEvent.AppendFormat("{0}|", LastHourHandlePercentage.ToString());

            // LastHourInterflowed
            SerializedEvent.AppendFormat("{0}|", LastHourInterflowed.ToString());

            // LastHourHandled
            SerializedEvent.AppendFormat("{0}|", LastHourHandled.ToString());

            // LastHourAbandoned
            SerializedEvent.AppendFormat("{0}|", LastHourAbandoned.ToString());

            // LastHourAbandonedPercentage
            SerializedEvent.AppendFormat("{0}|", LastHourAbandonedPercentage.ToString());

            // LastHourUnavailable
            SerializedEvent.AppendFormat("{0}|", LastHourUnavailable.ToString());

            // LastHourServiceLevelPercentage
            SerializedEvent.AppendFormat("{0}|", LastHourServiceLevelPercentage.ToString());

            // LastHourAverageHandled
            SerializedEvent.AppendFormat("{0}|", LastHourAverageHandled.Ticks.ToString());

            // Last15MinutesOffered
            SerializedEvent.AppendFormat("{0}|", Last15MinutesOffered.ToString());

            // Last15MinutesHandled
            SerializedEvent.AppendFormat("{0}|", Last15MinutesHandled.ToString());

            // Last15MinutesAverageHandled
            SerializedEvent.AppendFormat("{0}|", Last15MinutesAverageHandled.ToString());

            // Last15MinutesHandlePercentage
            SerializedEvent.AppendFormat("{0}|", Last15MinutesHandledPercentage.ToString());

            // Last15MinutesAbandoned
            SerializedEvent.AppendFormat("{0}|", Last15MinutesAbandoned.ToString());

            // Last15MinutesAbandonedPercentage
            SerializedEvent.AppendFormat("{0}|", Last15MinutesAbandonedPercentage.ToString());

            // Last15MinutesInterFlowed
            SerializedEvent.AppendFormat("{0}|", Last15MinutesInterFlowed.ToString());

            // Last15MinutesUnavailable
            SerializedEvent.AppendFormat("{0}|", Last15MinutesUnavailable.ToString());

            // Last15MinutesServiceLevelPercentage
            SerializedEvent.AppendFormat("{0}|", Last15MinutesServiceLevelPercentage.ToString());

            // Splitting the result gives 35 elements: the type at 0, the fields at 1 to 33 and an
            // empty string at 34.
            return SerializedEvent.ToString();
        }


        /// <summary>
        /// Reads by a running index that starts at 1. Each line consumes exactly one field, in the
        /// order Serialize wrote them.
        /// </summary>
        public void Deserialize(string SerializedInput)
        {
            // A short line throws IndexOutOfRangeException partway through, leaving earlier
            // properties already overwritten. Malformed numbers throw FormatException or
            // OverflowException from Convert.
            string[] SplitInput = SerializedInput.Split('|');

            // Index 0, the type, is skipped and not compared with EventType.QueueTotal.
            int i = 1;
            this.QueueId = new Guid(SplitInput[i++].ToString());
            // Offered is taken as written, not recalculated from the three counts that follow.
            this.Offered = Convert.ToInt32(SplitInput[i++].ToString());
            this.Handled = Convert.ToInt32(SplitInput[i++].ToString());
            this.Abandoned = Convert.ToInt32(SplitInput[i++].ToString());
            this.Interflowed = Convert.ToInt32(SplitInput[i++].ToString());
            this.Requeued = Convert.ToInt32(SplitInput[i++].ToString());
            // Tick counts become TimeSpans again; 900000000 ticks gives 00:01:30.
            this.AverageTimeToHandle = new TimeSpan(Convert.ToInt64(SplitInput[i++].ToString()));
            this.AverageTimeToAbandon = new TimeSpan(Convert.ToInt64(SplitInput[i++].ToString()));
            this.AverageTalkTime = new TimeSpan(Convert.ToInt64(SplitInput[i++].ToString()));
            this.ServiceLevelPercentage = Convert.ToInt32(SplitInput[i++].ToString());
            this.HandledPercentage = Convert.ToInt32(SplitInput[i++].ToString());
            this.CurrentQueueUnavailable = Convert.ToInt32(SplitInput[i++].ToString());
            this.TotalQueueUnavailable = Convert.ToInt32(SplitInput[i++].ToString());
            // TotalTalkTime is field 14, after the two unavailable counts, matching Serialize
            // rather than the constructor signature.
            this.TotalTalkTime = new TimeSpan(Convert.ToInt64(SplitInput[i++].ToString()));
            this.LastHourOffered = Convert.ToInt32(SplitInput[i++].ToString());
            this.LastHourTimeToHandle = new TimeSpan(Convert.ToInt64(SplitInput[i++].ToString()));
            this.LastHourHandlePercentage = Convert.ToInt32(SplitInput[i++].ToString());
            this.LastHourInterflowed = Convert.ToInt32(SplitInput[i++].ToString());
            this.LastHourHandled = Convert.ToInt32(SplitInput[i++].ToString());
            this.LastHourAbandoned = Convert.ToInt32(SplitInput[i++].ToString());
            this.LastHourAbandonedPercentage = Convert.ToInt32(SplitInput[i++].ToString());
            this.LastHourUnavailable = Convert.ToInt32(SplitInput[i++].ToString());
            // Read back as sent; RTHelper is not called on this side.
            this.LastHourServiceLevelPercentage = Convert.ToInt32(SplitInput[i++].ToString());
            // Ticks again, at index 24. Last15MinutesAverageHandled below is a plain Int32.
            this.LastHourAverageHandled = new TimeSpan(Convert.ToInt64(SplitInput[i++].ToString()));
            this.Last15MinutesOffered = Convert.ToInt32(SplitInput[i++].ToString());
            this.Last15MinutesHandled = Convert.ToInt32(SplitInput[i++].ToString());
            // Index 27, read as an int because it was written as one; reading it as ticks would
            // produce a TimeSpan of a few ticks.
            this.Last15MinutesAverageHandled = Convert.ToInt32(SplitInput[i++].ToString());
            this.Last15MinutesHandledPercentage = Convert.ToInt32(SplitInput[i++].ToString());
            this.Last15MinutesAbandoned = Convert.ToInt32(SplitInput[i++].ToString());
            this.Last15MinutesAbandonedPercentage = Convert.ToInt32(SplitInput[i++].ToString());
            this.Last15MinutesInterFlowed = Convert.ToInt32(SplitInput[i++].ToString());
            this.Last15MinutesUnavailable = Convert.ToInt32(SplitInput[i++].ToString());
            // Index 33 is the last field. The empty element at 34 is not read, and
            // EventLastReceivedAt keeps this instance's creation time.
            this.Last15MinutesServiceLevelPercentage = Convert.ToInt32(SplitInput[i++].ToString());
        }
    }
}
