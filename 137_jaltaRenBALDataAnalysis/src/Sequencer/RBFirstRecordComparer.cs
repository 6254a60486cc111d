/*
 * Orders reorder-buffer records by call sequence letter, breaking ties by start time and then by
 * replay sequence number.
 */
using System;
using System.Collections.Generic;

using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Engine;

namespace jaltaRen.BAL.DataAnalysis.Sequencer
{
    public class RBFirstRecordComparer : IComparer<ISMDRReorderBufferRecord>
    {
        private static RBStartTimeComparer stComparer = new RBStartTimeComparer();
        
        public int Compare(ISMDRReorderBufferRecord x, ISMDRReorderBufferRecord y)
        {
            // A blank sequence counts as 'Z', so comparing 'A' with blank gives 'A' first.
            char xSeq = (x.CallIDSeq == ' ' ? 'Z' : x.CallIDSeq);
            char ySeq = (y.CallIDSeq == ' ' ? 'Z' : y.CallIDSeq);
            if (xSeq == ySeq)
            {
                return stComparer.Compare(x, y);
            }
            return xSeq.CompareTo(ySeq);
        }
    }
}
