using jaltaRen.ZENVAFEN;
using jaltaRen.Contacts;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue
{
    /// <summary>
    /// Unknown is 0, so an unset value reads as Unknown.
    /// </summary>
    public enum PlatformType
    {
        Unknown = 0,
        Elderix = 1,
        SIP = 2,
        Email = 3,
        Chat = 4,
        OpenMedia = 5,
        SMS = 6
    }

    public enum WorkflowType
    {
        /// <summary>
        /// The values have gaps, with 5 to 9 and 29 unused, so do not iterate over the range as if
        /// it were contiguous.
        /// </summary>
        Voice = 0,
        Rad = 1,
        Management = 2,
        Outbound = 3,
        Response = 4,
        EmailInbound = 10,
        EmailOutbound = 11,
        EmailInqueue = 12,
        EmailResponse = 13,
        ChatInbound = 14,
        ChatOutbound = 15,
        ChatInqueue = 16,
        ChatResponse = 17,
        OpenMediaInbound = 18,
        OpenMediaOutbound = 19,
        OpenMediaInqueue = 20,
        OpenMediaResponse = 21,
        SMSInbound = 22,
        SMSOutbound = 23,
        SMSInqueue = 24,
        SMSResponse = 25,
        CallbackInbound = 26,
        //iQ 11 refactoring
        Inqueue = 27,
        Upiq = 28,
        Agent = 30,
        Media = 31,
        EmailAgent = 32,
        ChatAgent = 33,
        AgentConfiguration = 34,
        SmsAgent = 35,
        OpenMediaAgent = 36,
        HPiQ = 37,
        // the business objects' names for members above
        CallBackInbound = CallbackInbound,
        RAD = Rad,
        UPiQ = Upiq,
        SmsResponse = SMSResponse,
        // workflow kinds the business objects name that the list above lacks
        CallBackOutbound = 38,
        OutboundCampaign = 39,
        UPIQMedia = 40,
        InboundSMSVoiceCallback = 41,
        IVRCallflow = 42,
        DialOutOfQueue = 43,
        ChatResponseEmailTranscript = 44
    }
}
