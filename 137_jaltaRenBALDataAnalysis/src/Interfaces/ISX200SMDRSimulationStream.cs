/*
 * Adds a class-name setter to the common SMDR simulation stream contract.
 */
namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
    public interface ISX200SMDRSimulationStream : ISMDRSimulationStream
    {
        void SetClassName(string sClassName);
    }
}
