/*
 * Extends ISMDRRecord with DTMF digits and a dialed-out-of-queue call flag.
 */
namespace jaltaRen.BAL.DataAnalysis.Interfaces.Oranda
{
    public interface IOrandaSmdrRecord : ISMDRRecord
    {
        string DtmfDialed { get; }
        bool IsDialedOutOfQueueCall { get; }
    }
}
