/*
 * Declares accumulation of ACD and outbound call segments, each as a start time plus a state
 * duration in seconds. It also covers an update taken from an SMDR record and a Clear that empties
 * the accumulated data.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Statistics
{
    public interface ITransConfExtendedCalculations
    {
        void AddToACDCalls(DateTime startTimeOfCall, int stateDurationSecs);
        void Clear();
        void AddToLastACDCallInList(DateTime startTimeOfCall, int stateDurationSecs, int wholeCallDurationSecs);
        void UpdateDurationFromACDRTCallComplete(ISMDRRecord smdr, bool tryOutboundFirst);
        void AddToOutboundCalls(DateTime startTimeOfCall, int stateDurationSecs);

    }
}
