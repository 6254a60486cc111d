namespace jaltaRen.MCC.Server.Common.Models
{
    /// <summary>
    /// Message and voice fields together; the names match the IMediaRecordBase and IMsgRecord
    /// properties so a parsed keyword resolves to an index field.
    /// </summary>
    public enum PropertyName
    {
        Id,
        DateCreated,
        DateModified,
        SiteKey,
        SendAttempts,
        Likes,
        Reuses,
        Suggestable,
        LastWarningReason,
        DateLastWarned,
        LastWarnedBy,
        RingAttempts,
        SmtpId,
        Subject,
        Case,
        Ticket,
        Media,
        DateReceived,
        /// <summary>
        /// Text form of the received date, kept beside DateReceived.
        /// </summary>
        LongDateReceived,
        From,
        FromName,
        To,
        ToNames,
        CcNames,
        CcAddresses,
        BccNames,
        BccAddresses,
        Folder,
        HandlingEmployeeId,
        DraftId,
        SentId,
        OriginalMessageIdReplyingTo,
        OriginalMessageIdForwardingFrom,
        HandlingState,
        LastQueueId,
        LastQueueReporting,
        LastQueueName,
        FailedRouteReason,
        IsMigrated,
        LastAgentId,
        LastAgentReporting,
        LastAgentAction,
        LastAgentActionDate,
        LastEmployeeName,
        DraftTo,
        DraftCc,
        DraftBcc,
        DuplicateOf,
        Body,
        BodyText,
        CustomerText,
        ArchivePath,
        DateAnswered,
        DateCompleted,
        Temporary,
        GlobalReplyTemplateId,
        /// <summary>
        /// Type tells which record kind an entry is, as it does in the other name enums.
        /// </summary>
        Type,
        // The CRM contacts' tax ids an older message store tagged (074 leaves them out of a record).
        CrmContactTaxIDs,
        CurrentFolder = 58,
        FullType = 59,
        GlobalMasterId = 60,
        InternalLastModified = 61,
        LastModified = 62,
        RealTimeId = 63,
        session_datetime = 64,
    }
}
