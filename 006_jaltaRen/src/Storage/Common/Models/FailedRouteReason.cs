namespace jaltaRen.Storage.Common.Models
{
    /// <summary>
    /// Every member except InvalidDestination has an explicit number. InvalidDestination takes 1
    /// implicitly, from its position after None.
    /// </summary>
    public enum FailedRouteReason
    {
        /// <summary>
        /// No reason is present.
        /// </summary>
        None = 0,

        InvalidDestination,

        /// <summary>
        /// The workflow could not be instantiated or an exception
        /// was thrown while trying to run the email through the workflow.
        /// </summary>
        WorkflowException = 2,

        /// <summary>
        /// No workflow was supplied to process the mail.
        /// </summary>
        NoWorkflowToRun = 3,

        /// <summary>
        /// An exception occurred while trying to send the mail to a queue.
        /// </summary>
        TransferException = 4,

        /// <summary>
        /// The email was not configured to use an instance of MailEnterpriseServices 
        /// for auditing
        /// </summary>
        AuditNotInEnterpriseServices = 5,

        /// <summary>
        /// Centro was not able to find a valid sap server to monitor mail agents.
        /// </summary>
        NoValidMediaServer = 6,

        /// <summary>
        /// Centro will not race agents if the audit store cannot be opened.
        /// </summary>
        HardAudit = 7,

        /// <summary>
        /// There were no queues with support enabled for email to handle it.
        /// </summary>
        NoMatchingQueueEmail = 8,

        /// <summary>
        /// This is a watchdog process. Once an item has exceeded the max
        /// number of ring attempts it is placed in failed route by the storage
        /// handler.
        /// </summary>
        MaxReRingAttempts = 9,

        TagsMissing = 10,

        BounceDetected = 11,

        TagsOutOfStep = 12,

        /// <summary>
        /// A failure sending the formulated reply email to the outbox or through SMTP.
        /// </summary>
        FailedSend = 13,
        
        /// <summary>
        /// The numbers are consecutive, so a new reason should take 17.
        /// </summary>
        Abandoned = 14,
        
        DiscardedDraft = 15,
        /// <summary>
        /// Any new member should follow this one.
        /// </summary>
        NotInCloudlink = 16,
        ProviderError = 17,
        // the routing service's (192 WorkflowProvider) reasons
        FailedToMoveToQueue = 18, FailedPersistToQueue = 19, GatewayFailure = 20,
        Exception = 21,
        InternalRouteFail = 22,
        NoInQueueWorkflow = 23,
        NoWorkflow = 24,
        OfferedTooManyTimes = 25,
        PendingMediaTimeout = 26,
        QueueNotAvailbale = 27,
        QueueNotFound = 28,
        RQ_DynamicPathProblems = 29,
        RouterDiagnosticToolAuditCommand = 30,
        RoutingError = 31,
        Unknown = 32,
        AgentMovedDeclinedOrRequested = 33,
        ArchivedByPolicy = 34,
        AssignedAgentUnavailable = 35,
        DialFailedSyncError = 36,
        RouteAvailableForAgent = 37,
        SmtpReceipt = 38,
        UndeliverableMailbox = 39,
        Unset = 40,
        VirusDetected = 41,
        DangerousAttachment = 42,
        RecoverDeleted = 43,
        OnHold = 44,
        Screening = 45,
        ErrorToFailedRoute = 46,
        IDWR_Email = 47,
        IDWR_OpenMedia = 48,
        OpenMediaCompleted = 49,
        InboundMessageWithNoReply = 50,
        SAVED_DRAFT = 51,
        Unroutable = 52,
        // named by 141's auditors, e-mail service and Mailer
        FailedReConnect = 53,
        ReConnected = 54,
        Retrieved = 55,
        OpenMedia = 56,
        NoAgentsSkilled = 57,
        AddressFormat = 58,
    }
}
