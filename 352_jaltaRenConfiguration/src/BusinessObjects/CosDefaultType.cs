/*
 * Kinds of class-of-service default, converted to and from text through
 * LocalizedEnumConverter<CosDefaultType>.
 */
using System.ComponentModel;

namespace jaltaRen.Configuration.BusinessObjects
{
  [TypeConverter(typeof (LocalizedEnumConverter<CosDefaultType>))]
  public enum CosDefaultType
  {
    None,
    Agent,
    Extension,
    MessagingPort,
    RadPort,
    HuntGroup,
    ExternalHotDeskUser,
    RingGroup,
    /// <summary>
    /// Explicit numbering from here continues the implicit 0 to 7 above with no gap, ending at
    /// VoiceMail = 24.
    /// </summary>
    DefaultUserCos = 8,
    DefaultGroupCos = 9,
    DefaultVmCos = 10,
    DefaultConsultCallCos = 11,
    DefaultHuntGroupCos = 12,
    DefaultHotDeskCos = 13,
    DefaultRingGroupCos = 14,
    Administration = 15,
    Advanced = 16,
    BasicFeatures = 17,
    Default = 18,
    HotDesk = 19,
    HotDeskSpecial = 20,
    MiCollabExternalHotDeskingUser = 21,
    NoService = 22,
    Telephone = 23,
    VoiceMail = 24,
  }
}
