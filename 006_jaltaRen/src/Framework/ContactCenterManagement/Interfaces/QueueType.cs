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
        Server = 25,
        NativeCompliant = 26,
        IpService = 27,
        LimitedPresence = 28,
        CCXShoreTel = 29,
        Invalid = 30,
        SourceCallerId = 31,
        Global = 32,
        IcorFallback = 33,
        ConferenceAgent = 34,
        OpenMediaAgent = 35,
    }
}
