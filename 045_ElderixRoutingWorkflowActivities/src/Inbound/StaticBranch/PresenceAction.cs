namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    /// <summary>
    /// What the presence activity does with the employee's presence: Read (the default) reads it
    /// into the state and reason variables, Update sets the configured state and reason.
    /// </summary>
    public enum PresenceAction
    {
        Read = 0,
        Update = 1,
        SetToUseCurrentSettings = 2,
    }
}
