/*
 * Captures one agent's shift statistics and converts them to and from a pipe-delimited line. The
 * statistics are counts and durations for ACD, non-ACD, outbound, hold, make-busy and DND
 * activity. The constructor copies an AgentShiftData snapshot and derives calls per hour and an
 * unavailable percentage through RTHelper. Deserialize instead reads those two values from the
 * text, so the receiver keeps the sender's figures. Fields are matched by position, not by name,
 * and durations travel as tick counts.
 */
using System;
using jaltaRen.Realtime;

namespace jaltaRen.Framework.Oranda.Communications.RealTime
{
    [Serializable]
    public class RTAgentShiftEventArgs : RTBaseEventArgs, IRealTimeEventArgs
    {
        public RTAgentShiftEventArgs() { }

        /// <summary>
        /// Each line reads from data, so data must not be null. The data's Hold*, Out*, MKB* and
        /// WT* members map onto the longer property names here.
        /// </summary>
        public RTAgentShiftEventArgs(Guid agentId, AgentShiftData data)
        {
            this.AgentId = agentId;
            this.LoggedOn = data.LoginTime;
            this.ACDCount = data.ACDCount;
            this.ACDDuration = data.ACDDuration;
            this.ACDHoldCount = data.HoldACDCount;
            this.ACDHoldDuration = data.HoldACDDuration;
            this.NonACDCount = data.NonACDCount;
            this.NonACDDuration = data.NonACDDuration;
            this.NonACDHoldCount = data.HoldNonACDCount;
            this.NonACDHoldDuration = data.HoldNonACDDuration;
            this.OutboundCount = data.OutCount;
            this.OutboundDuration = data.OutDuration;
            this.OutboundHoldCount = data.HoldOutCount;
            this.OutboundHoldDuration = data.HoldOutDuration;
            this.MakeBusyCount = data.MKBCount;
            this.MakeBusyDuration = data.MKBDuration;
            this.ShortACDCount = data.ShortACDCount;
            this.WorkTimerDuration = data.WTDuration;
            this.DNDCount = data.DNDCount;
            this.DNDDuration = data.DNDDuration;
            this.ShiftDuration = data.ShiftDuration;
            // Must stay after the assignments of ShiftDuration, ACDCount and ShortACDCount,
            // because it reads those properties and not the data object. If it ran earlier, it
            // would see zero and TimeSpan.Zero.
            this.CallsPerHour = RTHelper.CalculateCallsPerHour(this.ShiftDuration, this.ACDCount, this.ShortACDCount);
            // Likewise reads DNDDuration, MakeBusyDuration and ShiftDuration from properties that
            // are already set above.
            this.AgentUnavailable = RTHelper.CalculateUnavailablePercent(this.DNDDuration, this.MakeBusyDuration, this.ShiftDuration);
        }
        /// <summary>
        /// All setters are private, so an instance can only be filled by the copying constructor,
        /// or by the parameterless constructor followed by Deserialize.
        /// </summary>
        public Guid AgentId { get; private set; }
        public DateTime LoggedOn { get; private set; }
        public int ACDCount { get; private set; }
        public TimeSpan ACDDuration { get; private set; }
        public int ACDHoldCount { get; private set; }
        public TimeSpan ACDHoldDuration { get; private set; }
        public int NonACDCount { get; private set; }
        public TimeSpan NonACDDuration { get; private set; }
        public int NonACDHoldCount { get; private set; }
        public TimeSpan NonACDHoldDuration { get; private set; }
        public int OutboundCount { get; private set; }
        public TimeSpan OutboundDuration { get; private set; }
        public int OutboundHoldCount { get; private set; }
        public TimeSpan OutboundHoldDuration { get; private set; }
        public int MakeBusyCount { get; private set; }
        public TimeSpan MakeBusyDuration { get; private set; }
        public int DNDCount { get; private set; }
        public TimeSpan DNDDuration { get; private set; }

        public TimeSpan ShiftDuration { get; private set; }

        /// <summary>
        /// Derived once in the constructor. On the receiving side it is parsed back as a double and
        /// not recomputed.
        /// </summary>
        public double CallsPerHour { get; private set; }

        public int ShortACDCount { get; private set; }

        /// <summary>
        /// Handled like CallsPerHour: computed by RTHelper in the constructor and carried as text
        /// afterwards.
        /// </summary>
        public double AgentUnavailable { get; private set; }

        public TimeSpan WorkTimerDuration { get; private set; }

        /// <summary>
        /// Writes the EventType value and then 23 fields, each followed by '|'. For example, an
        /// agent with 3 ACD calls totalling one minute writes ...|3|600000000|..., because a minute
        /// is 600,000,000 ticks.
        /// </summary>
        public string Serialize()
        {
            // LoggedOn and the two doubles are written with ToString under the current culture, so
            // the Convert calls in Deserialize read them back correctly only when both ends use
            // the same culture.
            System.Text.StringBuilder SerializedEvent = new System.Text.StringBuilder();

            // Type
            SerializedEvent.AppendFormat("{0}|", EventType.AgentShift.ToString());

            // AgentId
            SerializedEvent.AppendFormat("{0}|", this.AgentId.ToString());

            // LoggedOn
            SerializedEvent.AppendFormat("{0}|", this.LoggedOn.ToString());

            // ACDCount
            SerializedEvent.AppendFormat("{0}|", this.ACDCount.ToString());

            // ACDDuration
            SerializedEvent.AppendFormat("{0}|", this.ACDDuration.Ticks.ToString());

            // ACDHoldCount
            SerializedEvent.AppendFormat("{0}|", this.ACDHoldCount.ToString());

            // ACDHoldDuration
            SerializedEvent.AppendFormat("{0}|", this.ACDHoldDuration.Ticks.ToString());

            // NonACDCount
            SerializedEvent.AppendFormat("{0}|", this.NonACDCount.ToString());

            // NonACDDuration
            SerializedEvent.AppendFormat("{0}|", this.NonACDDuration.Ticks.ToString());

            // NonACDHoldCount
            SerializedEvent.AppendFormat("{0}|", this.NonACDHoldCount.ToString());

            // NonACDHoldDuration
            SerializedEvent.AppendFormat("{0}|", this.NonACDHoldDuration.Ticks.ToString());

            // OutboundCount
            SerializedEvent.AppendFormat("{0}|", this.OutboundCount.ToString());

            // OutboundDuration
            SerializedEvent.AppendFormat("{0}|", this.OutboundDuration.Ticks.ToString());

            // OutboundHoldCount
            SerializedEvent.AppendFormat("{0}|", this.OutboundHoldCount.ToString());

            // OutboundHoldDuration
            SerializedEvent.AppendFormat("{0}|", this.OutboundHoldDuration.Ticks.ToString());

            // MakeBusyCount
            SerializedEvent.AppendFormat("{0}|", this.MakeBusyCount.ToString());

            // MakeBusyDuration
            SerializedEvent.AppendFormat("{0}|", this.MakeBusyDuration.Ticks.ToString());

            // DNDCount
            SerializedEvent.AppendFormat("{0}|", this.DNDCount.ToString());

            // DNDDuration
            SerializedEvent.AppendFormat("{0}|", this.DNDDuration.Ticks.ToString());

            // ShiftDuration
            SerializedEvent.AppendFormat("{0}|", this.ShiftDuration.Ticks.ToString());

            // CallsPerHour
            SerializedEvent.AppendFormat("{0}|", this.CallsPerHour.ToString());

            // ShortACDCount
            SerializedEvent.AppendFormat("{0}|", this.ShortACDCount.ToString());

            // AgentUnavailable
            SerializedEvent.AppendFormat("{0}|", this.AgentUnavailable.ToString());

            // WorkTimerDuration
            SerializedEvent.AppendFormat("{0}|", this.WorkTimerDuration.Ticks.ToString());

            // The trailing '|' makes Split return an empty last element at index 24, which
            // Deserialize never reads.
            return SerializedEvent.ToString();
        }


        /// <summary>
        /// Reads fields by a running index that starts at 1. Each read moves the index on by one,
        /// so the order of the statements below is the wire format.
        /// </summary>
        public void Deserialize(string SerializedInput)
        {
            // Index 0 holds the event type; it is skipped and not checked. A short line throws
            // IndexOutOfRangeException, malformed numbers or GUIDs throw FormatException, and
            // oversized numbers throw OverflowException. Properties read before the failure keep
            // their new values.
            string[] SplitInput = SerializedInput.Split('|'); int i = 1;
            this.AgentId = new Guid(SplitInput[i++]);
            this.LoggedOn = Convert.ToDateTime(SplitInput[i++]);
            this.ACDCount = Convert.ToInt32(SplitInput[i++]);
            this.ACDDuration = new TimeSpan(Convert.ToInt64(SplitInput[i++]));
            this.ACDHoldCount = Convert.ToInt32(SplitInput[i++]);
            this.ACDHoldDuration = new TimeSpan(Convert.ToInt64(SplitInput[i++]));
            this.NonACDCount = Convert.ToInt32(SplitInput[i++]);
            this.NonACDDuration = new TimeSpan(Convert.ToInt64(SplitInput[i++]));
            this.NonACDHoldCount = Convert.ToInt32(SplitInput[i++]);
            this.NonACDHoldDuration = new TimeSpan(Convert.ToInt64(SplitInput[i++]));
            this.OutboundCount = Convert.ToInt32(SplitInput[i++]);
            this.OutboundDuration = new TimeSpan(Convert.ToInt64(SplitInput[i++]));
            this.OutboundHoldCount = Convert.ToInt32(SplitInput[i++]);
            this.OutboundHoldDuration = new TimeSpan(Convert.ToInt64(SplitInput[i++]));
            this.MakeBusyCount = Convert.ToInt32(SplitInput[i++]);
            this.MakeBusyDuration = new TimeSpan(Convert.ToInt64(SplitInput[i++]));
            this.DNDCount = Convert.ToInt32(SplitInput[i++]);
            this.DNDDuration = new TimeSpan(Convert.ToInt64(SplitInput[i++]));
            // From here on, the wire order follows the property declarations but not the
            // constructor, which assigns ShortACDCount and WorkTimerDuration earlier. Keep
            // Serialize and Deserialize aligned with each other when adding a field.
            this.ShiftDuration = new TimeSpan(Convert.ToInt64(SplitInput[i++]));
            this.CallsPerHour = Convert.ToDouble(SplitInput[i++]);
            this.ShortACDCount = Convert.ToInt32(SplitInput[i++]);
            this.AgentUnavailable = Convert.ToDouble(SplitInput[i++]);
            // Index 23 is the last field. The base class's EventLastReceivedAt is not carried, so
            // it keeps the time this instance was created on the receiving side.
            this.WorkTimerDuration = new TimeSpan(Convert.ToInt64(SplitInput[i++]));
        }
    }
}
