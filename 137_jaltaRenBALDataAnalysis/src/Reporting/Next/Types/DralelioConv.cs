/*
 * Declares two empty classes that have only parameterless constructors, and a plain holder of
 * public fields that describes one conversation segment.
 */
namespace jaltaRen.BAL.DataAnalysis.Reporting.Next.Types
{
    class SegmentDurationPerDevice 
	{
	
        public SegmentDurationPerDevice(){}

    }

    class DralelioConv
    {
        public DralelioConv(){}
        
    }

    class DralelioConvSegment {
        
        public string SegmentID;

        public string PbxIpAddress;
        /// <summary>
        /// Start and end times are held as strings with no parsing or checking, so a malformed
        /// value is kept as given.
        /// </summary>
        public string StartTime;
        public string EndTime;

        public DralelioSegmentCallType SegmentCallType;
        public DralelioSegmentType SegmentType;
        public SegmentTerminationCause TerminationCause;

        public AnsweringPartyType AnsweringPartyType;
        public string AnsweringParty;
        public string Trunk;
        public string IvrPort;
        public string Queue;
        public string AgentGroup;

        public DralelioConvSegment() { }           
    }
}
