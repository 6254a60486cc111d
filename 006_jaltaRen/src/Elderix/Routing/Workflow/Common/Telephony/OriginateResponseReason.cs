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
        BusyDevice = 22,
        Completed = 23,
        CompletedToConference = 24,
        Conferenced = 25,
        DeviceAlreadyMonitored = 26,
        FacilityNotSubscribed = 27,
        FacilityRestriction = 28,
        InvalidAgentSpecified = 29,
        InvalidDestinationNumber = 30,
        InvalidOperation = 31,
        NetworkCongestion = 32,
        NoAgentSpecified = 33,
        NonResponsiveDevice = 34,
        OperationTimedOut = 35,
        OutgoingBlocked = 36,
        ParameterError = 37,
        RequestSucceeded = 38,
        StationBusy = 39,
        UnableToAnswer = 40,
        UnableToCallListenIn = 41,
        Unhandled = 42,
        AgentNotAvailable = 43,
        Failed = 44,
        Failure = 45,
        SupervisorDNInvalid = 46,
        UnknownValue = 47,
    }
}
