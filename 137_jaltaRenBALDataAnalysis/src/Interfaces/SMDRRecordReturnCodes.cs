/*
 * NotProccessed is 0, so an unassigned field of this type reads NotProccessed.
 */
namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
    public enum SMDRRecordReturnCodes
    {
        NotProccessed,
        Success,
        Failure
    }
}
