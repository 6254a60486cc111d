/*
 * Orders SMDR records by RecordGenerated time, breaking ties with ReplaySequenceNumber so records
 * generated at the same instant keep their arrival order.
 */
using jaltaRen.BAL.DataAnalysis.Engine;
using System.Collections.Generic;

namespace jaltaRen.BAL.DataAnalysis.Sequencer
{
    public class RBRecordGeneratedComparer : IComparer<SMDRRecord>
    {

        public int Compare(SMDRRecord x, SMDRRecord y)
        {
            int val = x.RecordGenerated.CompareTo(y.RecordGenerated);
            if (val != 0)
            {
                return val;
            }
            return x.ReplaySequenceNumber.CompareTo(y.ReplaySequenceNumber);
        }
    }
}
