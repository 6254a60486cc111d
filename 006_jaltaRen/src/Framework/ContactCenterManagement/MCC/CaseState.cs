namespace jaltaRen.Framework.ContactCenterManagement.MCC
{
    /// <summary>
    /// MCC Case State
    /// </summary>
    public enum CaseState
    {
        /// <summary>
        /// None is 0 and therefore the default, so a case state that has not been set reads as
        /// None.
        /// </summary>
        None,

        Pending,
        
        InProgress,

        WaitingForCustomer,

        FollowUpRequired,

        Expunged,

        Resolved,

        Closed,

        /// <summary>
        /// A case whose state has not been read.
        /// </summary>
        Unknown,

        Archived,

        Locked,

        // The states the case-contact migrator (357) gives a case from its messages' folders.
        Draft,

        Outbound,

        Replied,

        Assigned,
        AgentWork = 15,
        Created = 16,
        Handled = 17,
        Loaded = 18,
        Merged = 19,
        Open = 20,
        QueueWait = 21,
        Targeted = 22,
        Queued = 23,
    }
}
