namespace jaltaRen.BAL
{
    /// <summary>
    /// CODE BLEND - Defines the different extension types
    /// </summary>
    public enum ExtensionTypes
    {
        /// <summary>
        /// Values start at 1, so 0 is not a valid extension type.
        /// </summary>
        VoiceExtension = 1,
        VoiceMailExtension = 2,
        AutoAttendant = 3,
        Attendant = 4,
        Voice = 5,
        IvrMessagingPort = 11,
        ActiveExtension = 7,
        PruneView = 6
    }
}
