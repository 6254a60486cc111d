/*
 * Reports a subscription state change as a two-field line, the EventType value and the state name,
 * and parses that line back.
 */
using System;

namespace jaltaRen.Framework.Oranda.Communications.RealTime
{
    [Serializable]
    public class RTSubscriptionChangedEventArgs : RTBaseEventArgs, IRealTimeEventArgs
    {
        public RTSubscriptionChangedEventArgs() { }

        public RTSubscriptionChangedEventArgs(SubscriptionState state)
        {
            State = state;
        }

        public SubscriptionState State { get; private set; }

        /// <summary>
        /// Unlike the other events, the state is written without a trailing '|', so the line holds
        /// exactly two fields.
        /// </summary>
        public string Serialize()
        {
            System.Text.StringBuilder SerializedEvent = new System.Text.StringBuilder();

            // Type
            SerializedEvent.AppendFormat("{0}|", EventType.Subscription.ToString());

            // State
            SerializedEvent.AppendFormat("{0}", State.ToString());

            return SerializedEvent.ToString();
        }


        public void Deserialize(string SerializedInput)
        {
            string[] SplitInput = SerializedInput.Split('|');
            // Parses the state name case-insensitively. An unknown name makes Enum.Parse throw
            // ArgumentException, and a line without '|' throws IndexOutOfRangeException.
            State = (SubscriptionState)Enum.Parse(typeof(SubscriptionState), SplitInput[1], true);
        }
    }
}
