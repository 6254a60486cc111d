namespace Elderix.Routing.Workflow.Common.Telephony
{
    /// <summary>
    /// Starts at 1, so the default 0 is not a named member.
    /// </summary>
    public enum CallLeg
    {
        Both = 1,
        Caller = 2,
        Agent = 3,
        // the leg a speech prompt plays on while recognition runs; PlayPrompt sends it to the customer
        E = 4,
        Answered = 5,
        Inbound = 6,
        LocalPrimeLine = 7,
        Mute = 8,
        Self = 9,
        TN = 10,
        Consult = 11,
    }
}
