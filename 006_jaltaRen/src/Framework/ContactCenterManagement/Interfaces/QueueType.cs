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
        // names the business objects use for the members above
        SMS = Sms,
        SMSqueue = Sms,
        Open = OpenMedia,
        // queue types of the business objects that the list above lacks
        Voice = 9,
        VOICE = Voice,
        Both,
        NonACD,
        Normal,
        Unified,
        PhoneCallMultimedia,
        Extension,
        HoldCallback,
        SocialMedia,
        Twitter
    }
}
