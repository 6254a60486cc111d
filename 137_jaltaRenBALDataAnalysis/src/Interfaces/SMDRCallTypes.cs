/*
 * Call classes in two parallel groups of eight, each Local value equal to its Internal counterpart
 * plus 8. For example, InternalACDAnswered is 4 and LocalACDAnswered is 12, and
 * LongDistanceOutbound ends the list at 17.
 */
namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
    public enum SMDRCallTypes
    {
        Unknown = 0,
        InternalOutbound,
        InternalNonACDAnswered,
        InternalNonACDAbandonned,
        InternalACDAnswered,
        InternalACDAbandonned,
        InternalACDInterflowed,
        InternalACDRequeued,
        InternalACDUnavailable,
        LocalOutbound,
        LocalNonACDAnswered,
        LocalNonACDAbandonned,
        LocalACDAnswered,
        LocalACDAbandonned,
        LocalACDInterflowed,
        LocalACDRequeued,
        LocalACDUnavailable,
        LongDistanceOutbound
    }
}
