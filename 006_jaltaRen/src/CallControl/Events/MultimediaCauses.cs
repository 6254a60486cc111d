// Written from the callers in 137's MCC facts (MCCDeviceFacts, MCCQueueFacts), which compare a reporting
// event's cause with these as numbers; no file of the tree gives the numbers, so each enum runs from 1 (0 is what an unset cause reads).
namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Causes of a multimedia reporting event that the MCC facts compare with (as numbers).
    /// </summary>
    public enum FailureCause
    {
        TIMEOUT = 1,
        TOO_MANY_DIVERSIONS = 2,
    }

    /// <summary>
    /// Causes of a multimedia reporting event that the MCC facts compare with (as numbers).
    /// </summary>
    public enum TransferedCause
    {
        CAUSE_REQUEUE = 1,
    }

    /// <summary>
    /// Causes of a multimedia reporting event that the MCC facts compare with (as numbers).
    /// </summary>
    public enum DiversionCause
    {
        CAUSE_POS = 1,
        CAUSE_NEG = 2,
    }

    /// <summary>
    /// Causes of a multimedia reporting event that the MCC facts compare with (as numbers).
    /// </summary>
    public enum ReleasedCause
    {
        No_Agent = 1,
    }
}
