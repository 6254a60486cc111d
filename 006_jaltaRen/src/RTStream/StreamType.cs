namespace jaltaRen.RTStream
{
    /// <summary>
    /// Type of data that can be streamed from
    /// the RTStreamServer
    /// </summary>
    public enum StreamType
    {
        /// <summary>
        /// The type of stream is not known.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// The data stream contains ACD messages.
        /// </summary>
        ACD = 1,
        /// <summary>
        /// SMDR and ACD stream types can be combined: ACDandSMDR is 3, which equals ACD (1) plus
        /// SMDR (2).
        /// </summary>
        SMDR = 2,
        ACDandSMDR = 3,
        Traffic = 4,
        /// <summary>
        /// Values are fixed explicitly, so new stream types need a new number rather than a
        /// reordering.
        /// </summary>
        ConversationEvent = 5,
        stType_IN = 6,
        stType_NOTVALID = 7,
        stType_OUT = 8,
    }
}
