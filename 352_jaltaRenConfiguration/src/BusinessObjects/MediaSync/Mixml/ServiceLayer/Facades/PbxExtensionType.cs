/*
 * Lists PBX extension device kinds by explicit numeric value. The values are sparse rather than
 * sequential, so any unlisted number cast to this enum is undefined.
 */
using Csla;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Facades
{
    public enum PbxExtensionType
    {
        /// <summary>
        /// Unknown is -1 and no member is 0, so default(PbxExtensionType) matches no member and is
        /// not Unknown; code that wants Unknown must assign it.
        /// </summary>
        Unknown = -1,
        Analog = 19,
        Superset401 = 29,
        Superset410 = 30,
        Superset420 = 31,
        Superset430 = 32,
        Superset4001 = 50,
        Superset4015 = 51,
        Superset4025 = 52,
        Superset4125 = 53,
        Superset4150 = 54,
        Ip5010 = 58,
        Ip5020 = 59,
        Ip5140 = 61,
        NetVisionIp = 62,
        Ip5001 = 65,
        Ip5005 = 66,
        Ip5230 = 69,
        Ip5201 = 70,
        Ip5205 = 71,
        Ip5215 = 72,
        Ip5220 = 73,
        Ip5240 = 74,
        YaPro6600 = 75,
        NoDevice = 76,
        Ip5401 = 77,
        CitelLinkType1 = 78,
        CitelLinkType2 = 79,
        Ip5207 = 80,
        DualMode5215 = 81,
        DualMode5220 = 82,
        SpectraLinkNetLink = 83,
        OpenPhone2627 = 84,
        AppServerPort = 85,
        Ip5235 = 86,
        DualMode5212 = 88,
        DualMode5224 = 89,
        Navigator = 90,
        TeleMatrix3000Ip = 91,
        Ip5330 = 92,
        Ip5340 = 93,
        /// <summary>
        /// Values jump here from 93 to 196, and every later member is above 195.
        /// </summary>
        GenericSipPhone = 196,
        Ipt5560 = 197,
        Ip5302 = 198,
        Ip5304 = 199,
        Ip5312 = 200,
        Ip5324 = 201,
        Ip5360 = 203,
        Ip5320 = 204,
        Sip5603 = 205,
        Sip5604 = 206,
        Sip5607 = 207,
        Sip5610 = 208,
        Sip5505 = 209,
        Sip5624 = 210,
        UcEndpoint = 211,
        Ip5320e = 212,
        Ip5330e = 213,
        Ip5340e = 214,
        MiVoiceBusinessConsole = 215,
        Ip6920 = 216,
        Ip6930 = 217,
        Ip6940 = 218,
        SipDect612 = 220,
        SipDect622 = 221,
        SipDect632 = 222,
        SipDect650 = 223,
        MessageKiosk = 224,
        WindowsMessageDesk = 225,
        Port = 226,
    }
}
