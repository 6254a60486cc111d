/*
 * Keeps two per-agent tallies of state seconds keyed by call start time, one for ACD calls and one
 * for outbound calls. The add methods accumulate seconds under a start time.
 * UpdateDurationFromACDRTCallComplete matches an SMDR record to an entry within three seconds of
 * the record's start, writes the entry's total into a Shoretel parser and removes the entry. Clear
 * empties both lists.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.BAL.DataAnalysis.Statistics
{
    public class TransConfExtendedCalculations : ITransConfExtendedCalculations
    {
		/// <summary>
		/// Largest gap in seconds, in either direction, allowed between an SMDR start time and a
		/// list key.
		/// </summary>
		private const int SkewBetweenSMDRAndACD = 3;
        private readonly SortedList<DateTime, int> acdCallList;
	    private readonly SortedList<DateTime, int> outboundCallList;
        private readonly Agent agent;

		public Agent Agent { get { return agent; } }

        public TransConfExtendedCalculations(Agent agent)
        {
            acdCallList = new SortedList<DateTime, int>();
            outboundCallList = new SortedList<DateTime, int>();
            this.agent = agent;
        }

        public void UpdateDurationFromACDRTCallComplete(ISMDRRecord smdr, bool tryOutboundFirst)
        {
			var surroundingTimes = GetSurroundingTimes(smdr.Parser.RecordStarted);
	        var firstCallList = acdCallList;
	        var secondCallList = outboundCallList;
			if (tryOutboundFirst)
			{
				firstCallList = outboundCallList;
				secondCallList = acdCallList;
			}

			// If the first list has no key in the window, the second list is tried and then
			// treated as the matched list; with no match in either, nothing changes.
			var callTime = GetCallTime(surroundingTimes, firstCallList);
			if (callTime == DateTime.MinValue)
			{
				callTime = GetCallTime(surroundingTimes, secondCallList);
				if (callTime == DateTime.MinValue)
					return;
				firstCallList = secondCallList;
			}

			// The entry is removed even when the parser is not Shoretel and its duration stays as
			// it was.
			if (smdr.Parser.ParserType == Framework.ContactCenterManagement.Interfaces.ParserTypes.Shoretel)
				smdr.Parser.SetCallDuration(firstCallList[callTime]);
			firstCallList.Remove(callTime);
        }

		/// <summary>
		/// Tries offsets in the order exact, +1, -1, +2, -2, +3, -3 seconds; for 12:00:05 that is
		/// :05, :06, :04, :07, :03, :08, :02. The nearest key wins, and a later time beats an
		/// equally near earlier one.
		/// </summary>
		private static IEnumerable<DateTime> GetSurroundingTimes(DateTime recordStarted)
		{
			var surroundingTimes = new DateTime[1 + (2 * SkewBetweenSMDRAndACD)];
			surroundingTimes[0] = recordStarted;
			var ctr = 1;
			for(var i = 1; i <= SkewBetweenSMDRAndACD; i++)
			{
				surroundingTimes[ctr] = recordStarted.AddSeconds(i);
				surroundingTimes[ctr + 1] = recordStarted.AddSeconds(-i);
				ctr += 2;
			}
			return surroundingTimes;
		}

		private static DateTime GetCallTime(IEnumerable<DateTime> timesToTry, SortedList<DateTime, int> callList)
		{
			foreach (var timeToTry in timesToTry)
			{
				if (callList.ContainsKey(timeToTry))
					return timeToTry;
			}
			return DateTime.MinValue;
		}
        
        /// <summary>
        /// A repeated start time adds to the existing seconds rather than creating a new entry.
        /// </summary>
        public void AddToOutboundCalls(DateTime startTimeOfCall, int stateDurationSecs)
        {
            if(!outboundCallList.ContainsKey(startTimeOfCall))
                outboundCallList.Add(startTimeOfCall, stateDurationSecs);
            else
                outboundCallList[startTimeOfCall] += stateDurationSecs;
        }

        public void AddToACDCalls(DateTime startTimeOfCall, int stateDurationSecs)
        {
            if(!acdCallList.ContainsKey(startTimeOfCall))
                acdCallList.Add(startTimeOfCall, stateDurationSecs);
            else
                acdCallList[startTimeOfCall] += stateDurationSecs;
        }

        public void Clear()
        {
            acdCallList.Clear();
            outboundCallList.Clear();
        }

        /// <summary>
        /// Adds to the entry with the latest start time and ignores startTimeOfCall. A new entry at
        /// startTimeOfCall, holding wholeCallDurationSecs, is made only when the list is empty.
        /// </summary>
        public void AddToLastACDCallInList(DateTime startTimeOfCall, int stateDurationSecs, int wholeCallDurationSecs)
        {
            if(acdCallList.Keys.Count > 0)
            {
                var lastTime = acdCallList.Keys[acdCallList.Keys.Count - 1];

                acdCallList[lastTime] += stateDurationSecs;
            }
            else
                AddToACDCalls(startTimeOfCall, wholeCallDurationSecs);
        }
    }
}
