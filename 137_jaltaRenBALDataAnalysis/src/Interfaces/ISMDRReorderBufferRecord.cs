/*
 * Declares the part of an SMDR record that reorder buffer code uses: generation and start times,
 * call ID, associated call ID and sequence character with their validity flags. It also has a
 * settable replay number, RBCall, DNIS digits and parser.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Sequencer;

namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
    public interface ISMDRReorderBufferRecord
    {
        DateTime RecordGenerated { get; }
        string CallID { get; }
        string AssocCallID { get; }
        char CallIDSeq { get; }
        DateTime RecordStarted { get; }
        bool IsAssocCallIDValid { get; }
        bool IsCallIDValid { get; }

        int ReplaySequenceNumber{get;set;}
        
        RBCall ReorderBufferCall { get; set; }
        bool IsConferencedInternal { get; }
        DNISDigits DNISDigits { get; set; }
        ISMDRParser Parser { get; set; }
    }
}
