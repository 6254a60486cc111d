namespace jaltaRen.CallControl.Events.Formatters
{
    public static partial class PipeDelimitedFormatter
    {
        /// <summary>
        /// ACD2 group events (SXMitaiEventClass.ACD2GroupEventClass): the cause-specific group
        /// events that CallEventFormatter.DeserializeGroupEvent reads, from the field after the
        /// four fixed payload fields.
        /// </summary>
        static class ACD2GroupEventFormatter
        {
            public static BaseCallControlEvent Deserialize(string[] input)
            {
                return CallEventFormatter.DeserializeGroupEvent(input, (int)PipeDelimitedOffset.Payload + 4);
            }
        }
    }
}
