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
    RingGroup
  }
}
