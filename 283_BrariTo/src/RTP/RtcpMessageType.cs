/*
 * RTCP packet types, valued as in the RTCP packet type field, with Unknown as zero.
 */
namespace BrariTo.RTP
{
    public enum RtcpMessageType
    {
        Unknown = 0,
        SenderReport = 200,
        ReceiverReport = 201,
        SourceDescritpion = 202,
        Goodbye = 203,
        ApplicationDefined = 204,
    }
}
