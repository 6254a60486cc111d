/*
 * Gives each kind of telephony extension or device a fixed numeric code, set explicitly on every
 * member rather than by position.
 */
namespace jaltaRen.BAL
{
    /// <summary>
    /// CODE BLEND - Defines the different extension types
    /// </summary>
    public enum ExtensionTypes
    {
        /// <summary>
        /// No member is 0, so default(ExtensionTypes) matches no name.
        /// </summary>
        VoiceExtension = 1,
        VoiceMailExtension = 2,
        AutoAttendant = 3,
        Attendant = 4,
        Voice = 5,
        /// <summary>
        /// Codes are not in declaration order: IvrMessagingPort is 11 though it is declared before
        /// 7 and 6. Codes 8 to 10 belong to no member, so casting those ints gives an unnamed
        /// value.
        /// </summary>
        IvrMessagingPort = 11,
        ActiveExtension = 7,
        PruneView = 6,
        ACD = 12,
        Agent = 13,
        Agentless = 14,
        DigitalStation = 15,
        Emp = 16,
        HardExtension = 17,
        MITAIPlayer = 18,
        Mobile = 19,
        OUTBOUND = 20,
        Phantom = 21,
        Phone = 22,
        QueueAgent = 23,
        Standard = 24,
        Station = 25,
        Undefined = 26,
        eDeluxePortableSet = 27,
        ACDAgent = 28,
        AttendantConsole = 29,
        DID = 30,
        External = 31,
        IPPhone = 32,
        Internal = 33,
        None = 34,
        Normal = 35,
        Static = 36,
        VirtDraleLioAgent = 37,
        Sip = 38,
        Unknown = 39,
        Default = 40,
        DN = 41,
        HUNT = 42,
        Wrapup_Logout_Login = 43,
        TI_9450_CircuitPhone = 44,
        Voicemail = 45,
        eRegularDevice = 46,
        Aux = 47,
        Terminal = 48,
        Analog = 49,
        PhysicalSet = 50,
        Ctd = 51,
        XD = 52,
        xtAgent = 53,
    }
}
