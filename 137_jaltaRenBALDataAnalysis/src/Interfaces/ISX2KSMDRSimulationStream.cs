/*
 * Extends the simulation stream with setters for fields the common contract lacks: extended time
 * to answer, route optimization flag, priority, ANI and DNIS dashes, call ID, its sequence and
 * associated call ID.
 */
namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
    public interface ISX2KSMDRSimulationStream : ISMDRSimulationStream
    {
        void SetAttendant_ExtendedTTA(char chAttendant);
        void SetTimeToAnswer_ExtendedTTA(int iTTA);
        void SetRouteOptFlag(char chRouteOptFlag);
        void SetPriorityLevel(char chPriorityLevel);
        void SetANIDash(char chANIDash);
        void SetANIDNISDash(char chANIDNISDash);
        void SetCallID(string sCallID);
        void SetCallIDSeq(char chCallIDSeq);
        void SetAssociatedCallID(string sCallID);
    }
}
