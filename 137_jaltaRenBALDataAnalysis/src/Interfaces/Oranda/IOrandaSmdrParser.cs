/*
 * Adds the DTMF digits dialed to the general SMDR parser contract.
 */
namespace jaltaRen.BAL.DataAnalysis.Interfaces.Oranda
{
    public interface IOrandaSmdrParser : ISMDRParser
    {
        string DtmfDialed { get; }
    }
}
