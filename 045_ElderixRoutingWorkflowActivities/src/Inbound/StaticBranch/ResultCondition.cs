namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    /// <summary>
    /// The outcome ValidateDateTimeActivity stores in its Result and branches on; 0 (unset) is
    /// none of them.
    /// </summary>
    public enum ResultCondition
    {
        ValidatedSuccessfully = 1,
        ValidationFailure = 2,
        Timeout = 3
    }
}
