/*
 * Contract for counting attempts against a settable maximum.
 */
namespace jaltaRen.Ivr.Common
{
    public interface IAttemptTracker
    {
        int  CurrentAttempt { get; }
        int  MaxAttempts { get; set; }
        bool IsMaxAttemptsReached();
    }
}
