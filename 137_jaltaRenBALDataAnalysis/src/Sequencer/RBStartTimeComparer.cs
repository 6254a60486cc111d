/*
 * Orders records by start time, using the replay sequence number to settle records that started at
 * the same instant.
 */
using System;
using System.Collections.Generic;

using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Sequencer
{
    public class RBStartTimeComparer : IComparer<ISMDRReorderBufferRecord>
    {
        public int Compare(ISMDRReorderBufferRecord x, ISMDRReorderBufferRecord y)
        {
            int timeComparison = x.RecordStarted.CompareTo(y.RecordStarted);
            if (timeComparison == 0)
            {
                // Same start times fall back to replay order, which settles the tie whenever the
                // replay numbers differ.
                return x.ReplaySequenceNumber.CompareTo(y.ReplaySequenceNumber);
            }

            return timeComparison;
        }
    }
}
