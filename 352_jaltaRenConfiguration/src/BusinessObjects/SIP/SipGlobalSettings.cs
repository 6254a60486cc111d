using System;
using System.ComponentModel;

namespace jaltaRen.Configuration.BusinessObjects.SIP
{
    /// <summary>
    /// Each codec is its own bit, so sets combine with |; for example, OPUS | PCMU is 0x0009.
    /// </summary>
    [Flags]
    [TypeConverter(typeof(LocalizedEnumConverter<AudioCodecs>))]
    public enum AudioCodecs
    {
        OPUS = 0x0001,
        G722 = 0x0002,
        G729 = 0x0004,
        PCMU = 0x0008,
        PCMA = 0x0010,
        GSM = 0x0020
    }

    public enum PbxType
    {
        /// <summary>
        /// None is -1, so Other takes 0 and A400 takes 1.
        /// </summary>
        None = -1,
        Other,
        A400,
        A5000,
        MiVoiceConnect,
        MXOne,
        OpenScapeVoice,
        OpenScape4000,
        Lync,
        ASM = 8,
        MX_T = 9,
        Asterisk_External_Agent_Conference = 10,
        Asterisk_Internal_Agent_Conference = 11,
        Asterisk = 12,
        PSTN54 = 13,
        PSTN54ISDN = 14,
        ASIP = 15,
        QSIG = 16,
        MveSipPbx = 17,
        PSTN = 18,
        Mike_Burlington = 19,
        Mike_Ronsons = 20,
        Mike_Brampton = 21,
        Mike_Copperleaf = 22,
        ASTERISK = 23,
        SigmaOreg = 24,
        XMob20Encryption = 25,
        XMob25 = 26,
        CXAvaya = 27,
        ElderixVoiceMailChannel = 28,
        CiscoRoutingPeripheral = 29,
        GenericSipServer = 30,
        Avaya232 = 31,
        Calisma = 32,
        AvayaIPOMs = 33,
        AvayaMs = 34,
        FreeSwitch = 35,
        GenesysPureEngage = 36,
        MiVoiceBusinessCloud = 37,
        MiVoiceBusinessMultiCluster = 38,
        Microsoft = 39,
        Native = 40,
        RFC3261 = 41,
        ShoretelCtmMs = 42,
        ShoretelMs = 43,
        AlcatelAdvancedACD = 44,
        AWS = 45,
        Aura = 46,
        Elderix3300ICP = 47,
        Elderix5000 = 48,
        Elderix5000CP = 49,
        Elderix5000GA = 50,
        SIPFlow = 51,
        SIPFlowV5 = 52,
        SkypeForBusiness = 53,
        Teams = 54,
        Avaya = 55,
        Twilio = 56,
        Genesys = 57,
        Cisco = 58,
        Elderix = 59,
        LG = 60,
        LG_NS = 61,
        Siemens = 62,
        Customize = 63,
        CUCM = 64,
        CUSE = 65,
        UCM = 66,
        UCMR = 67,
    }
}
