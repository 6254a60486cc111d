/*
 * Implements ITransConfExtendedCalculations with members that do nothing. Calls recorded through
 * it are dropped, and UpdateDurationFromACDRTCallComplete never changes the SMDR record's
 * duration.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Statistics
{
	public class NullTransConfExtendedCalculations : ITransConfExtendedCalculations
	{
		public void AddToACDCalls(DateTime startTimeOfCall, int stateDurationSecs)
        {
        }

	    public void Clear()
	    {
	    }

        public void AddToLastACDCallInList(DateTime startTimeOfCall, int stateDurationSecs, int wholeCallDurationSecs)
        {
        }

        public void UpdateDurationFromACDRTCallComplete(ISMDRRecord smdr, bool tryOutboundFirst)
        {
        }

        public void AddToOutboundCalls(DateTime startTimeOfCall, int stateDurationSecs)
        {
	    }
	}
}
