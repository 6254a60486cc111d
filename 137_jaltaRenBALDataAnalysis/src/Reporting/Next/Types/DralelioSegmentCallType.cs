/*
 * Internal enum of segment call directions, from Internal at 0 through Voicemail at 3.
 */
namespace jaltaRen.BAL.DataAnalysis.Reporting.Next.Types
{
    enum DralelioSegmentCallType
    {
        Internal,
        Incoming,
        Outgoing,
        Voicemail,
    }

}
