/*
 * Base for the call event arguments. It holds the client-layer event and exposes the fields that
 * every call event shares. Each getter checks for missing CallEventData and returns a sentinel
 * instead of throwing.
 */
namespace jaltaRen.CallControl.Toolkit
{
    using System;
    
    public class CallEventArgs : EventArgs
    {
        private readonly jaltaRen.Client.CallControl.CallEventArgs callEventArgs;

        public string DeviceNumber
        {
            get
            {
                // Example: an event with no call data gives an empty DeviceNumber,
                // LineDeviceNumber and RawData. It also gives DateTime.MinValue for EventTime and
                // -1 for SequenceNumber.
                if (callEventArgs.CallEventData == null)
                {
                    return string.Empty;
                }

                return callEventArgs.CallEventData.DN;
            }
        }

        public DateTime EventTime
        {
            get
            {
                if (callEventArgs.CallEventData == null)
                {
                    return DateTime.MinValue;
                }

                return callEventArgs.CallEventData.EventTime;
            }
        }

        public string LineDeviceNumber
        {
            get
            {
                if (callEventArgs.CallEventData == null)
                {
                    return string.Empty;
                }

                return callEventArgs.CallEventData.LineDN;
            }
        }

        public string RawData
        {
            get
            {
                if (callEventArgs.CallEventData == null)
                {
                    return string.Empty;
                }

                return callEventArgs.CallEventData.RawData;
            }
        }

        public int SequenceNumber
        {
            get
            {
                if (callEventArgs.CallEventData == null)
                {
                    return -1;
                }

                return callEventArgs.CallEventData.SequenceNumber;
            }
        }

        public string GlobalCallID
        {
            get
            {
                // Unlike the other getters, this one reads callEventArgs directly, so it does not
                // depend on CallEventData being present.
                return callEventArgs.GlobalCallId;
            }
        }

        internal CallEventArgs(jaltaRen.Client.CallControl.CallEventArgs callEventArgs)
        {
            this.callEventArgs = callEventArgs;
        }
    }
}
