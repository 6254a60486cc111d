using System.ComponentModel;
using jaltaRen.Framework.ContactCenterManagement.Util;

namespace jaltaRen.Framework.ContactCenterManagement.Interfaces {
    /// <summary>
    /// The converter supplies localized display names, so renaming a member also changes its
    /// resource lookup.
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum QueueType {
        Path,
        RingGroup,
        Email,
        Chat,
        Sms,
        OpenMedia,
        FrontEnd,
        Callator,
        SIP,
        // Types the callers use that had no member.
        Voice,
        HoldCallback,
        // names the queues of the business objects use
        Both = 20,
        NonACD = 21,
        Normal = 22,
        Unified = 23,
        PhoneCallMultimedia = 24,
        ACD = 29,
        MANUAL_IN = 25,
        MIC_BACK_CALLBACK = 26,
        DRALELIO_MMQ = 27,
        UNKNOWN = 28,
        Queue = 0,
        Standard = 31,
        Server = 32,
        NativeCompliant = 33,
        IpService = 34,
        LimitedPresence = 35,
        CCXShoreTel = 36,
        Invalid = 37,
        SourceCallerId = 38,
        Global = 39,
        IcorFallback = 40,
        ConferenceAgent = 41,
        OpenMediaAgent = 42,
        Basic = 43,
        Call = 44,
        Eway = 45,
        Inbound = 46,
        OutQueue = 47,
        VoiceMail = 48,
        Workflow = 49,
        Agent = 50,
        Reporting = 51,
        Functional = 52,
        IntelligentQueue = 53,
        // the abandoned calls' queue, which the visual queue leaves out of its dialable list
        Abandoned = 54,
    }
}
