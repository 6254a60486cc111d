/*
 * Record kinds; implicit values 0 to 6 are followed by explicit SMDR 7, SX2K 8 and Answer 9.
 */
namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
    public enum RecordTypes
    {
        ACDRecord,
        SX200SMDRRecord,
        SX2KSMDRRecord,
        CostedRecord,
        ALVOTORecord,
        IQACDRecord,
        IQSMDRRecord,
        SMDR = 7,
        SX2K = 8,
        Answer = 9,
    }
}
