using System;

namespace jaltaRen.CallControl.Events.Formatters
{
    public static partial class PipeDelimitedFormatter
    {
        /// <summary>
        /// Formats pipe-delimited MiTAI ACD2 group events. Their payload has the four fixed fields
        /// of a call event (minor type, group cause, state, call ID), then the cause's devices and
        /// the global call ID, laid out as a group event of the call class.
        /// </summary>
        static class ACD2GroupEventFormatter
        {
            public static BaseCallControlEvent Deserialize(string[] input)
            {
                int i = (int)PipeDelimitedOffset.Payload + 2;
                // Unlike call events, the state number is cast directly, as for path events.
                EventState state = (EventState)Int32.Parse(input[i++]);
                CallID callId = new CallID(Int32.Parse(input[i++]));

                // Causes the group layouts don't know give null, as an unknown path cause does.
                GroupEvent deserializedEvent = CallEventFormatter.DeserializeGroupEvent(input, i);
                if (deserializedEvent != null)
                {
                    deserializedEvent.State = state;
                    deserializedEvent.CallID = callId;
                }

                return deserializedEvent;
            }
        }
    }
}
