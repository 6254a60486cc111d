// Written for this build: the streams the SmartInspector opens (its callers name these members;
// the jaltaRen.BAL.DataAnalysis and Reporting StreamTypes enums have other members).
namespace jaltaRen.BAL.DataAnalysis.SmartInspector
{
    public enum StreamTypes
    {
        ACDStream,
        SMDRStream,
        ACDStreamAndSMDRStreamSimultaneously
    }
}
