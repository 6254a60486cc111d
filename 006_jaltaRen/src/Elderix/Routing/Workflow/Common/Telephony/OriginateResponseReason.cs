namespace Elderix.Routing.Workflow.Common.Telephony
{
    /// <summary>
    /// Values are implicit from 0, with Unknown as 0 and Success as 6, so inserting a member shifts
    /// every later number.
    /// </summary>
    public enum OriginateResponseReason
    {
        Unknown,
        Timeout,
        DestinationBusy,
        OriginatorBusy,
        Declined,
        InvalidDestination,
        Success,
        MakeBusy,
        DoNotDisturb,
        PrivilegeViolation,
        DestinationUnavailable,
        NoActiveCall,
        NoCallToAnswer,
        NoCallToClear,
        NoAnswer,
        FeatureNotAllowed,
        OnlyOneCoachAllowed,
        InvalidSilentMonitorEscalation,
        Answered,
        // the routing service's failure reasons
        Error, SilentMonitor, Coached,
    }
}
