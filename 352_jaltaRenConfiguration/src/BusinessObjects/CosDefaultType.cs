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
    DefaultUserCos = 8,
    DefaultGroupCos = 9,
    DefaultVmCos = 10,
    DefaultConsultCallCos = 11,
    DefaultHuntGroupCos = 12,
    DefaultHotDeskCos = 13,
    DefaultRingGroupCos = 14,
  }
}
