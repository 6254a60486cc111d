using System.ComponentModel;

namespace jaltaRen.Configuration.BusinessObjects
{
  [TypeConverter(typeof (LocalizedEnumConverter<ExtensionType>))]
  public enum ExtensionType
  {
    Voice = 1,
    VoiceMail = 2,
    OldIq = 3,
    AutoAttendant = 4,
    AttendantConsole = 5,
    VwmRad = 6,
    VwmUpiq = 7,
    AppServerPort = 9,
    Softphone = 10,
    VwmMessaging = 11,
    VwmOutbound = 12,
    HotDeskUser = 13,
    SipLine = 14,
    PreAnnounce = 15,
    VwmHPiQ = 16,
    HuntGroupPort = 17,
    VesperPort = 18,
    AgentGreetingPort = 19,
    MobilePhone = 20,
    SipIVR = 21,
    SpeechService = 22,
    WebService = 23,
    OzTask = 24,
    CollabspeakExtension = 25,
    // Names the routing service gives the VWM port types.
    DigitalVoicemailServer = 26,
    ExternalDevice = 27,
    SimpleMessageDesk = 28,
    Primary = 29,
    AdvancedUserDeskConsole = 30,
    UnknownTypePort = 31,
    RecordedAnnouncementDevice = 32,
    MessageKiosk = 33,
    Conference = 34,
    CallRecorder = 35,
  }
}
