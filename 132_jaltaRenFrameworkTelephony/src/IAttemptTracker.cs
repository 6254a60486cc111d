/*
 * Declares a counter of attempts against a settable maximum, with a check for reaching it.
 */
using jaltaRen.IQInterfaces;

namespace jaltaRen.Framework.Telephony
{
    public interface IAttemptTracker
    {
        int CurrentAttempt { get; }
        int MaxAttempts { get; set; }
        bool IsMaxAttemptsReached();
    }
}
